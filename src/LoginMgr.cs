/*
 * Declares a manager class whose constructor does no work.
 */
using UnityEngine;
using HotFix;
using HotFix.Protocol;
using Game.UI;
using LEngine;
using UnityEngine.Events;
using RenvoRa;


public class LoginMgr

{
	public LoginMgr()
	{

	
	}
}
