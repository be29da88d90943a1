/*
 * At start, sets the TortezaAnimaManager on this object to animation_pos through TimeAnima, with 0
 * as its first two arguments.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dtStartAnimeSetting : MonoBehaviour
{
    public float animation_pos;

    public virtual void Start()
    {
        var anima = (TortezaAnimaManager) GetComponent(typeof(TortezaAnimaManager));
        anima.TimeAnima(0, 0, animation_pos);
    }

    public virtual void Update()
    {
    }
}
