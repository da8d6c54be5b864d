/*
 * Unity component whose constructor, Start and Update callbacks perform no work.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerLogic : MonoBehaviour
{
    public PlayerLogic()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }
}
