/*
 * Tracks a placement quest whose pieces are this object's child renderers. Children already
 * visible at start are counted in render_object. Each CheckQuestObject call reveals the child
 * named like the object player_quest_script holds, clears that object and counts it. When every
 * hidden child is revealed, the quest completes and ActivateTarget is broadcast with look_int to
 * each quest_target.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class main_quest_script : MonoBehaviour {
	
	public bool look_int;
	
	public GameObject player_quest_object_this;
	public player_quest_script player_quest_script_this;
	
	public bool quest_complete;
	
	public AudioClip quest_end_sound;
	
	public int quest_index;
	public int render_object;
	public GameObject[] quest_target;
	public Collider this_collider;	
	
	public main_quest_script ()
	{
		look_int = true;
	}
	
	public virtual void Start ()
	{
		this_collider = (Collider)GetComponent(typeof(Collider));
		this_collider.enabled = true;
		
		player_quest_object_this = GameObject.Find("player_quest_object");
		player_quest_script_this = (player_quest_script)player_quest_object_this.GetComponent(typeof(player_quest_script));
		
		// With quest_complete already set, the targets are activated right away.
		if (quest_complete)
		{			
			for (int i= 0; i < quest_target.Length; i++)
			{
				quest_target[i].BroadcastMessage("ActivateTarget", look_int);
			}
		}				
		
		{
			IEnumerator iterator1 = transform.GetEnumerator();
			while (iterator1.MoveNext())
			{

				Transform child = (Transform)iterator1.Current;
				if (child.gameObject.renderer.enabled)			    

					render_object ++;
                     
			}
		}
		
	}
	
	public virtual  void CheckQuestObject ()
	{
	    string name_object = player_quest_script_this.name_object;
	    	    for (int i = 0; i < transform.childCount; i++)
    	    {
            Transform child = transform.GetChild(i);
 	        // The comparison uses the local copy of the name, so clearing name_object does not
 	        // stop later children with the same name from matching too.
 	        if (child.name == name_object)
	        {
		        child.gameObject.renderer.enabled = true;
                player_quest_script_this.is_object = false;
                player_quest_script_this.name_object = null; 
                quest_index ++; 
                // Example: 5 children with 2 visible at start need 3 placements before this holds.
                if (quest_index == (transform.childCount - render_object))
                {
                    this_collider.enabled = false;
                    quest_complete = true;     
                    audio.PlayOneShot(quest_end_sound);
                    
                    for (int j= 0; j < quest_target.Length; j++)
                    {
                        quest_target[j].BroadcastMessage("ActivateTarget", look_int);
					}
                }			
	        }
        }			
	    
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void Main()
	{
	}
}
