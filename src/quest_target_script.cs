/*
 * Plays qwe whenever a finished quest sends ActivateTarget to this object.
 */
using UnityEngine;
using System;

[Serializable]
public class quest_target_script : MonoBehaviour {
	
	public AudioClip qwe;
	
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
	}
	public virtual  void ActivateTarget ()
	{
		audio.PlayOneShot(qwe);
	}
	
	public virtual void Main()
	{
	}
}
