/*
 * Counts frames in Update and, about every half second of real time, turns that count into frames
 * per second, which OnGUI draws as red text at a fixed screen spot.
 */
using System;
using UnityEngine;

[Serializable]
public class kyFpsDisplay : MonoBehaviour
{
    public float oldTime;

    public int frame;

    public float frameRate;

    public virtual void Start()
    {
        oldTime = Time.realtimeSinceStartup;
    }

    public virtual void OnGUI()
    {
        GUI.color = Color.red;
        GUI.depth = -100;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, Vector3.one * 1f);
        GUI.Label(new Rect(200, 20, 250, 250), "FPS " + frameRate);
    }

    public virtual void Update()
    {
        ++frame;
        var time = Time.realtimeSinceStartup - oldTime;
        if (time >= 0.5f)
        {
            // Example: 31 frames over 0.52 s gives about 59.6; the counter and start time then
            // restart.
            frameRate = frame / time;
            oldTime = Time.realtimeSinceStartup;
            frame = 0;
        }
    }

    public virtual void Main()
    {
    }
}
