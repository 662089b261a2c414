/*
 * Hazard volume: anything entering it gets ApplyDamagePlayer sent up its parents, and colliders
 * without a receiver are ignored.
 */
using UnityEngine;
using System;

[Serializable]
public class damage_script : MonoBehaviour {
	
	public	int damage_player = 1;
	
	public virtual  void OnTriggerEnter ( Collider col  )
	{
		col.gameObject.SendMessageUpwards("ApplyDamagePlayer", damage_player, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
	
	}
	
	public virtual void Main()
	{
	}
}
