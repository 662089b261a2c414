using System;
using UnityEngine;

/// <summary>
/// In demo mode this screen first shows the ad-free upgrade prompt; otherwise it only shows the
/// level number.
/// </summary>
[Serializable]
public class load_level : MonoBehaviour{
    public bool isDemo;
    public GUISkin menu_skin;
    public int level;
    public bool loadlevel;
    public float w;
    public float h;
    public float k;
    public load_level()
    {
    }
    
    public virtual void Start()
    {
        AdMobPlugin.ShowBannerView();
        // loadlevel false means the upgrade prompt is still on screen.
        if (isDemo) loadlevel = false; else loadlevel = true;
        // Scale factors against an 800x480 layout. For example, on a 1600-wide screen w is 2, so a
        // 700*w label spans 1400 pixels.
        k = Screen.height * 0.06f;
        w = Screen.width * 0.125f / 100f;
        h = Screen.height * 0.208f / 100f;
        level = PlayerPrefs.GetInt("level");
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = this.menu_skin;
        // Font size is 6% of screen height; at 480 pixels tall that is 28.8, which truncates to
        // 28.
        menu_skin.label.fontSize = (int) k;
        menu_skin.button.fontSize = (int) k;
        if (!(loadlevel)) {
            GUI.Label(new Rect(Screen.width / 2 - 350 * w, Screen.height / 2 - 30 * h, 700 * w, 60 * h), "This special version with advertising!");
            GUI.Label(new Rect(Screen.width / 2 - 350 * w, Screen.height / 2 + 10 * h, 700 * w, 60 * h), "Want to remove ads?");
            // The colour is set on the shared skin just before each button is drawn, so the order
            // matters.
            this.menu_skin.button.normal.textColor = Color.green;
            if (GUI.Button(new Rect(Screen.width / 2 - 50 * w, Screen.height / 2 + 60 * h, 100 * w, 60 * h), "yes")) {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.indarkness");
            }
            
            this.menu_skin.button.normal.textColor = Color.red;
            if (GUI.Button(new Rect(Screen.width / 2 - 50 * w, Screen.height / 2 + 110 * h, 100 * w, 60 * h), "no")) {
                // Loads by build index, using the saved level number.
                Application.LoadLevel(level);
                loadlevel = true;
            }
            
        } else {
            GUI.Label(new Rect(Screen.width / 2 - 150 * w, Screen.height / 2 - 30 * h, 300 * w, 60 * h), "Level " + level);
            GUI.Label(new Rect(Screen.width / 2 - 150 * w, Screen.height / 2 + 10 * h, 300 * w, 60 * h), "loading");
        }
        
    }
    
    public virtual void Main()
    {
    }
}
