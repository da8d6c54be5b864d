/*
 * Enum of a UI element's show and hide phases, from 0 to 3.
 */
using UnityEngine;

public class UIConstValue {
	public UIConstValue(){}

	public enum UIState {
		appearing 			= 0,
		finish_appearing 	= 1,
		disappearing 		= 2,
		disappeared 		= 3,
	}
}
