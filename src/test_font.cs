using System;
using UnityEngine;

[Serializable]
public class test_font : MonoBehaviour {
	public GUISkin skin;
	public GUISkin skin_pelsara;
	public bool demo_version = false;

	public virtual void Start () {
	}

	public virtual void Update () {
	}

	public virtual void OnGUI () {
		GUI.skin = skin;
		// Labels and buttons centre by offsetting half their width, e.g. 700 wide on 1280 gives x
		// = 290.
		GUI.Label(new Rect(Screen.width/2 - 350, 50, 700, 80), "inDarkness");
		
		if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2, 200, 60), "New game")){
			PlayerPrefs.SetInt("level", 1);
			Application.LoadLevel("load_level");
		}
		// The demo puts the store link in the slot resume would use.
		if(demo_version){
			if (GUI.Button(new Rect(Screen.width/2 - 125, Screen.height/2 - 60, 250, 60), "Full version")){
				Application.OpenURL("https://store.example/apps/details?id=com.example.darkgame");
			}
		}
		else{
			// GetInt returns 0 for a missing key, so resume stays hidden on a first run.
			int level = PlayerPrefs.GetInt("level");
			if(level > 1){
				if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 - 60, 200, 60), "resume")){
					Application.LoadLevel("load_level");
				}
			}	
		}
		if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 60, 200, 60), "quit")){
			Application.Quit();
		}
		
		// Swapped after the buttons so only the credit uses this skin.
		GUI.skin = skin_pelsara;
		GUI.Label(new Rect(Screen.width/2 - 350, Screen.height - 70, 700, 60), "Fabrikam2012");
	}

	public virtual void Main () {
	}
}
