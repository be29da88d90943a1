/*
 * Passes Unity's Start to GameCon.Init and each frame's Update to GameCon.Calc, both as static
 * calls.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class gameController : MonoBehaviour
{
    private GameCon control;

    public virtual void Start()
    {
        GameCon.Init();
    }

    public virtual void Update()
    {
        GameCon.Calc();
    }
}
