/*
 * Runs an on-screen touch button that shows while the player is in a quest trigger.
 * trigger_quest_object fills check_object and in_trigger through Set_quest_object and
 * Set_trigger_active. A touch that begins on the button switches a "powbox" object, hands a
 * carried object to "main_quest", or picks up a "quest_object". Which one happens depends on the
 * tag, the name, and whether player_quest_script already holds an object. A finished action clears
 * both fields, and that hides the button on the next frame.
 */
using UnityEngine;
using System;

[Serializable]
public class action_button : MonoBehaviour {
	
	public bool button_active;
	public GUITexture button_texture;
	public GameObject player_quest_object;
	public player_quest_script player_quest_script_this;
	
	public GameObject check_object;
	public bool in_trigger;
	public float w;
	public float W;
	
	public virtual void Start ()
	{
		// The button is one eighth of the screen width, centred on its anchor: at 800 pixels wide,
		// W is 100 and the inset is (-50, -50, 100, 100).
		W = (Screen.width * 0.125f);
		w = (-(W / 2f));
		button_active = false;
		button_texture = (GUITexture)GetComponent(typeof(GUITexture));
		button_texture.pixelInset = new Rect(w, w, W, W);
		player_quest_object = GameObject.Find("player_quest_object");
		player_quest_script_this = (player_quest_script)player_quest_object.GetComponent(typeof(player_quest_script));
	}
	
	public virtual void OnGUI ()
	{
	}
	
	public virtual void Update ()
	{
		if (!in_trigger)
		    {
		        button_texture.enabled = false;
		    }
		else
		{
		string name_quest_object;

		if (check_object.tag == "powbox")
		{
			button_texture.enabled = true;
			
			{
				int touch_index = 0;
				Touch[] touches = Input.touches;
				for( ; touch_index < touches.Length; ++touch_index )
				{
                
					Touch touch = touches[touch_index];
					if (touch.phase == TouchPhase.Began && button_texture.HitTest(touch.position))
					    {
				        check_object.BroadcastMessage("On");
                        GameObject main_trigger = GameObject.Find("main_trigger");
                        main_trigger_js main_trigger_script = (main_trigger_js)main_trigger.GetComponent(typeof(main_trigger_js));
                        // Once the door is open the button lets go of this powbox, so later
                        // touches stop switching it.
                        if (main_trigger_script.door_open) {
                                Set_trigger_active(false);
                                Set_quest_object(null);
                                return;
                        }
				        }
				}
			}
		}

		if (player_quest_script_this.is_object)
		{
            if (check_object.name == "main_quest") {
                button_texture.enabled = true;
			
			    {
				    int touch_index = 0;
				    Touch[] touches = Input.touches;
				    for( ; touch_index < touches.Length; ++touch_index )
				    {

		    	        Touch touch = touches[touch_index];
				        if (touch.phase == TouchPhase.Began && button_texture.HitTest(touch.position))
				        {
				            check_object.BroadcastMessage("CheckQuestObject");
				            Set_trigger_active(false);
				 		    Set_quest_object(null);
				 		    return;
				        }
				    }
			    }
            }
		}
		else
		{
		    // While nothing is carried, a touch picks the object up: it is removed and its name
		    // goes to player_quest_object.
		    if (check_object.tag == "quest_object")
		    {
		    button_texture.enabled = true;
			{
				int touch_index = 0;
				Touch[] touches = Input.touches;
				for( ; touch_index < touches.Length; ++touch_index )
				{

		    	    Touch touch = touches[touch_index];
				    if (touch.phase == TouchPhase.Began && button_texture.HitTest(touch.position))
				    {
				        // Destroy is deferred to the end of the frame, so check_object.name is
				        // still readable on the next line.
				        UnityEngine.Object.Destroy(check_object);
				        name_quest_object = check_object.name;
				        player_quest_object.BroadcastMessage("IndicateQuestObject", name_quest_object);
				        Set_trigger_active(false);
				        Set_quest_object(null);
				        return;
				    }
				}
			}
            }
		}
		}
	}
	
	public virtual  void Set_quest_object ( GameObject check_object_1  )
	{
		check_object = check_object_1;
	}
	
	public virtual  void Set_trigger_active ( bool check_active  )
	{
		if (check_active)
		        in_trigger = true;            
		else
		in_trigger = false;
	}
	
	public virtual void Main()
	{
	}
}
