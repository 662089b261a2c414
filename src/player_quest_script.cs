/*
 * Holds the name of the quest item the player carries. It shows that name as a centred label while
 * carrying and while the game is not paused.
 */
using UnityEngine;
using System;

[Serializable]
public class player_quest_script : MonoBehaviour {
	
	public string name_object;
	
	public bool is_object;
	
	public GUISkin skin;
	
	public object k;
	
	public virtual  void Start()
	{
	// Font size is 8% of screen height, kept boxed as object and unboxed as float in OnGUI; at 720
	// pixels high it gives 57.
	k =((Screen.height * 0.08f));	
	}
	
	public virtual void Update ()
	{
		
	}
	public virtual void OnGUI ()
	{
	    if ((this.is_object && Time.timeScale != 0))
	    {
        GUI.skin = this.skin;
        this.skin.label.fontSize = (int)(float)k;
	    GUI.Label(new Rect((Screen.width / 2 - (Screen.width * 0.3f)), (Screen.height * 0.17f), (Screen.width * 0.6f), (Screen.height * 0.133f)), ("" + this.name_object));
	    }
	}
	/// <summary>
	/// Sent by action_button on pickup; the argument must be a string.
	/// </summary>
	public virtual  void IndicateQuestObject ( object name_quest_object  )
	{
		is_object = true;
		this.name_object = ((string)name_quest_object);
	}
	
	public virtual void Main()
	{
	}
}
