using System;
using UnityEngine;

[Serializable]
public class player_level : MonoBehaviour{
    public int level;
    public GUISkin gui_skin;
    public int left;
    public int right;
    public int top;
    public int down;
    public player_level()
    {
    }
    
    public virtual void Start()
    {
        level = PlayerPrefs.GetInt("level");
        // Bounds of the 780 by 460 panel around the screen centre. At 1280x720, left is 250, right
        // 1030, top 130 and down 590.
        left = Screen.width / 2 - 390;
        right = Screen.width / 2 + 390;
        top = Screen.height / 2 - 230;
        down = Screen.height / 2 + 230;
    }
    
    public virtual void Update()
    {
        
    }
    
    /// <summary>
    /// Inner boxes use the bounds fixed in Start, while the outer box reads Screen size every
    /// frame.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.skin = this.gui_skin;
        GUI.Box(new Rect(Screen.width / 2 - 390, Screen.height / 2 - 230, 780, 460), "Player statistic");
        GUI.Box(new Rect(Screen.width / 2 - 130, top + 50, 260, 390), string.Empty);
        GUI.Box(new Rect(right - 260, top + 50, 250, 310), "Helth");
        GUI.Label(new Rect(right - 250, top + 100, 250, 50), "life...........");
        GUI.Label(new Rect(right - 250, top + 160, 250, 70), "helth regeneration.....");
        GUI.Box(new Rect(left + 10, top + 50, 250, 310), "Weapon");
        GUI.Label(new Rect(left + 15, top + 100, 250, 50), "range................");
        GUI.Label(new Rect(left + 15, top + 160, 250, 50), "ammo................");
        GUI.Label(new Rect(left + 15, top + 220, 250, 50), "clip................");
        GUI.Label(new Rect(left + 15, top + 280, 250, 50), "xp..................");
        // Back returns to the zastavka scene; ok continues to load_level.
        if (GUI.Button(new Rect(left + 10, down - 70, 110, 60), "back")) Application.LoadLevel("zastavka");
        if (GUI.Button(new Rect(right - 120, down - 70, 110, 60), "ok")) Application.LoadLevel("load_level");
    }
    
    public virtual void Main()
    {
    }
}
