/*
 * Shows a centered closing message and returns to the zastavka scene when the ok button is pressed
 * or escape is held.
 */
using System;
using UnityEngine;

[Serializable]
public class last_level : MonoBehaviour{
    public GUISkin menu_skin;
    public last_level()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = this.menu_skin;
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Thank you for the installation of the demo version!Do not remove the application and you will learn about the release of the full version!");
        if (GUI.Button(new Rect(0, Screen.height * 0.85f, 110, 60), "ok")) {
            Application.LoadLevel("zastavka");
        }
        
        // This is checked in OnGUI, which can run several times per frame; escape also covers the
        // Android back key.
        if (Input.GetKey("escape")) Application.LoadLevel("zastavka");
    }
    
    public virtual void Main()
    {
    }
}
