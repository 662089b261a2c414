/*
 * Acts as a switch under a main_trigger_js parent. On each toggle it updates the parent's
 * counters, then asks the parent to Check_door_open. It stays inactive, with its collider off,
 * until ActivateTarget arrives, and Check_active shuts it down again once the door is open.
 * Set_color goes by BroadcastMessage to this object and its children.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class on_off_script : MonoBehaviour {
	
	public Color set_color;
	
	public bool fake_on;
	
	public bool active_object;
	
	public bool on = false;
	
	public int index;	
	
	public AudioClip on_off_sound;
	
	public Transform main_trigger_object;
	
	public main_trigger_js main_trigger_script;
	
	public	Collider this_collider;
	
	public virtual void Start ()
	{
	this.main_trigger_object = this.transform.parent;
	this.main_trigger_script = (main_trigger_js)this.main_trigger_object.gameObject.GetComponent(typeof(main_trigger_js));
	this_collider = (Collider)GetComponent(typeof(Collider));
	this_collider.enabled = false;
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void On ()
	{		
		if (active_object)
		{
			if (on == false)				
			{
				
				audio.PlayOneShot(on_off_sound);
				
				set_color = Color.green;
				BroadcastMessage("Set_color", set_color);
				on = true;
				
				// A fake switch changes only the fake count. In single mode every switch counts.
				// In ordered mode a switch counts only if its index comes right after
				// current_index.
				if (fake_on)
				{
				  main_trigger_script.fake = main_trigger_script.fake + 1;
				} else
                if (main_trigger_script.single)
					    main_trigger_script.main_trigger_index = main_trigger_script.main_trigger_index + 1;	
				else 
				{
					// Example: with current_index 1, the switch with index 2 moves both counters
					// up by one, while index 3 changes nothing.
					if (main_trigger_script.current_index == index-1)
				    {
					 main_trigger_script.current_index = main_trigger_script.current_index + 1;
					 main_trigger_script.main_trigger_index = main_trigger_script.main_trigger_index + 1;
				    }
				}

			} else {
				
				
				audio.PlayOneShot(on_off_sound);
				
				set_color = Color.red;
				BroadcastMessage("Set_color", set_color);
				on = false;
				
				if (fake_on)
				{
				  main_trigger_script.fake = main_trigger_script.fake - 1;
				}
				else
				    if (main_trigger_script.single)
					 main_trigger_script.main_trigger_index = main_trigger_script.main_trigger_index - 1;
		        else					
				  {
				  // Turning off the last switch in the sequence steps back one. Turning off an
				  // earlier one resets both counters to 0, and one above current_index changes
				  // nothing.
				  if (index == main_trigger_script.current_index)
				    {
				        main_trigger_script.current_index = main_trigger_script.current_index - 1;
				        main_trigger_script.main_trigger_index = main_trigger_script.main_trigger_index - 1;
				    } else
				    if (index < main_trigger_script.current_index)
				    {
				        main_trigger_script.current_index = 0;
				        main_trigger_script.main_trigger_index = 0;	
				    }  
				  }
				  on = false;	
				}				
		main_trigger_script.SendMessage("Check_door_open");
	    }
	}
	
	public virtual  void Check_active ()
	{
		if (main_trigger_script.door_open)
		{
			active_object = false;
			this_collider.enabled = false;
		}
	}
	/// <summary>
	/// look_int arrives boxed through BroadcastMessage, so it is checked as a bool before use; when
	/// true, children named "blood_int" are shown.
	/// </summary>
	public virtual  void ActivateTarget ( object look_int  )
	{
		this_collider.enabled = true;
		active_object = true;		
		if (look_int is bool && (bool)look_int)
		{
			
			{
				IEnumerator iterator1 = transform.GetEnumerator();
				while (iterator1.MoveNext())
				{

					Transform blood = (Transform)iterator1.Current;
					if (blood.gameObject.name == "blood_int")
							blood.gameObject.renderer.enabled = true;                    

				}
			}
		}			
		
		if (on == true)
		{
			set_color = Color.green;
				BroadcastMessage("Set_color", set_color);
				
		} else {
			set_color = Color.red;
			BroadcastMessage("Set_color", set_color);
		}
		
		// A fake switch is taken out of all_on_off_objects, and one already on is added to fake.
		if (fake_on)
		{
			main_trigger_script.all_on_off_objects = main_trigger_script.all_on_off_objects - 1;
			if (on)
			    main_trigger_script.fake = main_trigger_script.fake + 1;
		}
			
	}
	
	public virtual void Main()
	{
	}
}
