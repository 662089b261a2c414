using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Turns each new touch into a raycast. Menu hits are matched by the collider's object name;
/// in-game hits are matched against the weapon indicator.
/// </summary>
[Serializable]
public class shoot_ray : MonoBehaviour{
    public float distance;
    public AudioClip qwe;
    public GameObject weapon_indicator;
    public object currentLevel;
    public Material[] arrayQualityLevel;
    public GameObject indicatorQualitylevel;
    public int q;
    public shoot_ray()
    {
    }
    
    public virtual void Start()
    {
        // Read once at start. Every later menu check compares this against the scene name "menu".
        currentLevel = Application.loadedLevelName;
        weapon_indicator = GameObject.FindWithTag("weapon_indicator");
        // The quality indicator is looked up only in the menu scene, so SetQuality runs only
        // there.
        if (RuntimeServices.EqualityOperator(currentLevel, "menu")) {
            indicatorQualitylevel = GameObject.Find("graphicsLevel");
            // An unset key returns 0, the first quality level.
            q = PlayerPrefs.GetInt("quality");
            SetQuality(q);
        }
        
    }
    
    public virtual void OnGUI()
    {
    }
    
    public virtual void Update()
    {
        Shoot_ray();
    }
    
    public virtual void Shoot_ray()
    {
        int level;
        // While time is paused (timeScale 0, as the help tap sets it), every touch is ignored.
        if (Time.timeScale != 0) {
            
            Touch[] touches = Input.touches;
            for (int i = 0; i < touches.Length; i++) {
                // Only the first frame of a touch counts, so holding a finger never repeats an
                // action.
                if (touches[i].phase == TouchPhase.Began) {
                    Ray ray = Camera.main.ScreenPointToRay(touches[i].position);
                    RaycastHit hit = default(RaycastHit);
                    if (Physics.Raycast(ray, out hit)) {
                        if (RuntimeServices.EqualityOperator(currentLevel, "menu")) {
                            if (hit.collider.gameObject.name == "new") {
                                PlayerPrefs.SetInt("level", 1);
                                Application.LoadLevel("load_level");
                            }
                            
                            if (hit.collider.gameObject.name == "help")
                            {
                                Time.timeScale = 0f;
                            }
                            
                            if (hit.collider.gameObject.name == "resume") {
                                level = PlayerPrefs.GetInt("level");
                                // A saved level of 1 or less, including the unset 0, restarts at
                                // level 1.
                                if (level > 1) {
                                    Application.LoadLevel("load_level");
                                } else {
                                    PlayerPrefs.SetInt("level", 1);
                                    Application.LoadLevel("load_level");
                                }
                                
                            }
                            
                            if (hit.collider.gameObject.name == "exit")
                            {
                                Application.Quit();
                            }
                            
                            if (hit.collider.gameObject.name == "graphics") {
                                q++;
                                // Cycles 0, 1, 2, 3 and back to 0, so arrayQualityLevel must hold
                                // at least four materials.
                                if (q == 4) q = 0;
                                PlayerPrefs.SetInt("quality", q);
                                SetQuality(q);
                            }
                            
                            if (hit.collider.gameObject.name == "full")
                            {
                                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.indarkness");
                            }
                            
                        } else {
                            if (hit.collider.gameObject == weapon_indicator) {
                                GameObject weaponObject = GameObject.Find("WEAPON");
                                // Every component under WEAPON that has a GetWeaponMobile method
                                // receives the call.
                                weaponObject.BroadcastMessage("GetWeaponMobile");
                            }
                            
                        }
                    }
                    
                }
                
            }
        }
        
    }
    
    /// <summary>
    /// The same boxed int is used as both the quality level and the material index.
    /// </summary>
    public virtual void SetQuality(object setQuality)
    {
        QualitySettings.SetQualityLevel(RuntimeServices.UnboxInt32(setQuality));
        indicatorQualitylevel.renderer.material = arrayQualityLevel[RuntimeServices.UnboxInt32(setQuality)];
    }
    
    public virtual void Main()
    {
    }
}
