using UnityEngine;
using System;

/// <summary>
/// state_menu 0 is the main menu and 1 to 4 are tutorial pages. Each state moves this object along
/// x.
/// </summary>
[Serializable]
public class main_menu : MonoBehaviour{
    public int state_menu;
    public Font MenuFont;
    public GUISkin menu_skin;
    public GUISkin about_skin;
    public main_menu()
    {
    }
    
    public virtual void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // timeScale persists across scene loads, so a pause set elsewhere, such as the help tap,
        // is undone here.
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }
    
    public virtual void Update()
    {
        // Each state places this object at x = 25 * state_menu; for example, state 3 puts it at
        // 75. Any state outside 0 to 5 leaves it where it is.
        if (state_menu == 0) {
            Vector3 position = transform.position;
            position.x = 0;
            transform.position = position;
        }
        
        if (state_menu == 1) {
            Vector3 position = transform.position;
            position.x = 25;
            transform.position = position;
        }
        
        if (state_menu == 2) {
            Vector3 position = transform.position;
            position.x = 50;
            transform.position = position;
        }
        
        if (state_menu == 3) {
            Vector3 position = transform.position;
            position.x = 75;
            transform.position = position;
        }
        
        if (state_menu == 4) {
            Vector3 position = transform.position;
            position.x = 100;
            transform.position = position;
        }
        
        if (state_menu == 5) {
            Vector3 position = transform.position;
            position.x = 125;
            transform.position = position;
        }
        
    }
    
    public virtual void OnGUI()
    {
        // Drawn first so that the page boxes sit underneath the navigation buttons.
        About();
        GUI.skin = this.menu_skin;
        if (state_menu == 0) {
            GUI.skin = about_skin;
            GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height - 50, 500, 40), "Lumen Labs 2012");
            GUI.skin = this.menu_skin;
            int level = PlayerPrefs.GetInt("level");
            // Because of short-circuiting, the resume button is not drawn at all unless a level
            // above 1 was saved.
            if (level > 1 && GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.35f, 200, 60), "resume")) {
                Application.LoadLevel("player_level");
            }
            
            if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.55f, 200, 60), "new game")) {
                // Starting a new game overwrites saved progress with level 1.
                PlayerPrefs.SetInt("level", 1);
                Application.LoadLevel("player_level");
            }
            
            if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.75f, 200, 60), "about")) state_menu++;
        } else {
            
            GUI.skin = about_skin;
            // Page 4 is the last tutorial page, so it gets no next button.
            if (state_menu != 4) {
                if (GUI.Button(new Rect(0, Screen.height - 60, 110, 60), "back")) state_menu--;
                if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 60, 110, 60), "ok")) state_menu = 0;
                if (GUI.Button(new Rect(0, Screen.height - 130, 110, 60), "next")) state_menu++;
            } else {
                
                if (GUI.Button(new Rect(0, Screen.height - 60, 110, 60), "back")) state_menu--;
                if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 60, 110, 60), "ok")) state_menu = 0;
            }
            
        }
    }
    
    /// <summary>
    /// Page 1 shows no box. Pages 2 to 4 each show one tip in a fixed 300 by 240 pixel box.
    /// </summary>
    public virtual void About()
    {
        GUI.skin = this.menu_skin;
        if (state_menu == 2) GUI.Box(new Rect(50, 50, 300, 240), "protect the doors from the zombies");
        if (state_menu == 3) GUI.Box(new Rect(Screen.width - 350, 50, 300, 240), "Here you can replenish ammo");
        if (state_menu == 4) GUI.Box(new Rect(50, 50, 300, 240), "After killing all the zombies, open this door and go to the next level");
    }
    
    public virtual void Main()
    {
    }
}
