/*
 * While the object named "Player" is inside this trigger, the Action_button object points at this
 * object and stays active; leaving clears both.
 */
using UnityEngine;
using System;

[Serializable]
public class trigger_quest_object : MonoBehaviour {
		
	public GameObject action_button;
	
	public virtual void Start ()
	{
		this.action_button = GameObject.Find("Action_button");
	}
	
	public virtual void Update ()
	{
	
	}
	
	public virtual void OnTriggerEnter ( Collider col  )
	{
		if (col.name == "Player")
		{
		    // BroadcastMessage reaches the action_button component on Action_button or on any of
		    // its children.
		    this.action_button.BroadcastMessage("Set_quest_object", gameObject);
		    this.action_button.BroadcastMessage("Set_trigger_active", true);
		}
	}
	
	public virtual void OnTriggerExit ( Collider col  )
	{
		if (col.name == "Player")
		{
		    this.action_button.BroadcastMessage("Set_quest_object", null);
		    this.action_button.BroadcastMessage("Set_trigger_active", false);
		}
	}
	
	public virtual void Main()
	{
	}
}
