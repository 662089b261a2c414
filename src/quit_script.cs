/*
 * While space is held, captures screen.png at double resolution every frame, overwriting it.
 */
using System;
using UnityEngine;

[Serializable]
public class quit_script : MonoBehaviour{
    public quit_script()
    {
    }
    
    public virtual void Update()
    {
        if (Input.GetKey("space")) Application.CaptureScreenshot("screen.png", 2);
    }
    
    public virtual void Main()
    {
    }
}
