/*
 * At Start, counts the child objects tagged "powbox". When Check_door_open finds
 * main_trigger_index equal to that count and fake at zero, it opens the door: it sends On_off
 * upward from trigger_finish, plays open_door_sound, and switches off each powbox child's
 * on_off_script and collider.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class main_trigger_js : MonoBehaviour {
	
	public int fake;
	
	public bool single = true;
	
	public int all_on_off_objects;	
	
	public int main_trigger_index;
	
	public bool door_open;
	
	public Transform trigger_finish;
	
	public int current_index;
	
	public AudioClip open_door_sound;
		
	
	public virtual void Start ()
	{
		{
			IEnumerator iterator1 = this.transform.GetEnumerator();
			while (iterator1.MoveNext())
			{
				Transform child = (Transform)iterator1.Current;
				if (child.tag == "powbox")
					all_on_off_objects ++;                 

			}
		}		
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual  void Check_door_open ()
	{
		// Once door_open is true the method returns at once, so the message, sound and switch-off
		// happen only once.
		if (door_open)
		    return;
		    
		if (main_trigger_index == all_on_off_objects)
	    {
		    if (fake > 0)	    
				door_open = false;
			else
				door_open = true;
	    }
		
		if (door_open)
		{
			trigger_finish.gameObject.SendMessageUpwards("On_off", SendMessageOptions.DontRequireReceiver);
			audio.PlayOneShot(open_door_sound);
			
			{
				IEnumerator iterator1 = this.transform.GetEnumerator();
				while (iterator1.MoveNext())
				{

					Transform object_kill = (Transform)iterator1.Current;
				    if (object_kill.tag == "powbox")
				    {
				    on_off_script kill_this_object = (on_off_script)object_kill.gameObject.GetComponent(typeof(on_off_script));
					kill_this_object.active_object = false;              
                    kill_this_object.this_collider.enabled = false;
				    }
				}
			}		
		}
	}
	
	public virtual void Main()
	{
	}
}
