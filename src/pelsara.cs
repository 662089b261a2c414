using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class pelsara : MonoBehaviour{
    public bool isDemo;
    public GUISkin menu_skin;
    public float w;
    public float h;
    public float k;
    public pelsara()
    {
    }
    
    /// <summary>
    /// Creates and requests the ad banner, waits 5 seconds, then loads the menu scene.
    /// </summary>
    public virtual IEnumerator Start()
    {
        AdMobPlugin.CreateBannerView("YOUR_ADMOB_AD_UNIT_ID", AdMobPlugin.AdSize.SmartBanner, false);
        // The banner is only created here; load_level is what shows it.
        AdMobPlugin.RequestBannerAd(false);
        k = Screen.height * 0.06f;
        // Same scale as load_level: w is width/800 and h is roughly height/480.
        w = Screen.width * 0.125f / 100f;
        h = Screen.height * 0.208f / 100f;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        yield return new WaitForSeconds(5);
        Application.LoadLevel("menu");
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = this.menu_skin;
        menu_skin.label.fontSize = (int) k;
        GUI.Label(new Rect(Screen.width / 2 - 200 * w, Screen.height / 2 - 150 * h, 400 * w, 300 * h), "Lumen Labs");
    }
    
    public virtual void Main()
    {
    }
}
