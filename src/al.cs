/*
 * Controls a level exit. At start it hides inst_door and shows a red light. On_off turns the light
 * green, plays a sound, removes destroy_door, shows inst_door and enables the collider. Entering
 * that trigger then sets end_level and broadcasts EndLevel to ai_main.
 */
using UnityEngine;
using System;


[Serializable]
public class al : MonoBehaviour {
	public GameObject light_finish;
	
	
	public Color color;
	
	public AudioClip qwe;
	
	public AudioClip open_door_sound;
	
	public GameObject destroy_door;
	
	public GameObject inst_door;
	
	public bool end_level;
	
	public bool last_level;
	
	public bool update_version;
	
	public GameObject main;
	
	public virtual void Start ()
	{		
		main = GameObject.Find("ai_main");
        inst_door.renderer.enabled = false;


        color = Color.red;
		light_finish.renderer.material.color = color;
	}
	
	public virtual void OnTriggerEnter ()
	{	
		end_level = true;
		main.BroadcastMessage("EndLevel");
	}
	
	public virtual void Update ()
	{
	}
	public virtual void On_off ()
	{
	
		color = Color.green;
		light_finish.renderer.material.color = color;
		
		audio.PlayOneShot(open_door_sound);
        UnityEngine.Object.Destroy(destroy_door);
        
        inst_door.renderer.enabled = true;
        
        // The collider is switched on here, and OnTriggerEnter needs it on in order to fire.
        Collider m_Collider = (Collider)GetComponent(typeof(Collider));
		m_Collider.enabled = true;
	}
	
	public virtual void Main()
	{
	}
}
