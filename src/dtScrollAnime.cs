/*
 * Scrolls the texture offset of the material at index no by x_scr and y_scr units per second; an
 * index past the material count falls back to 0 at start.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dtScrollAnime : MonoBehaviour
{
    private Vector2 scroll;
    public float x_scr;
    public float y_scr;
    public int no;

    public virtual void Start()
    {
        if (renderer.materials.Length <= no)
        {
            Debug.Log("scroll no error");
            no = 0;
        }
    }

    public virtual void Update()
    {
        renderer.materials[no].mainTextureOffset = scroll;
        scroll.x += x_scr * Time.deltaTime;
        scroll.y += y_scr * Time.deltaTime;
    }
}
