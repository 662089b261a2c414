/*
 * Gives this rigidbody one push at start, along the player's forward direction. The push is a
 * random force chosen by the name of the gun held by the WEAPON object's Player_Fire.
 */
using UnityEngine;
using System;

[Serializable]
public class add_force : MonoBehaviour {
	
	public int force = 1;
	public  GameObject player;
	public GameObject gun_this;
	
	public virtual void Start ()
	{
		player = GameObject.FindWithTag("Player");
	    GameObject weapon = GameObject.Find("WEAPON");
	    Player_Fire weapon_script = (Player_Fire)weapon.GetComponent(typeof(Player_Fire));
	    gun_this = weapon_script.gun;
	    // Integer Random.Range excludes the max, so the shortgun range is 6000 to 6999; any other
	    // gun name adds no force.
	    if (gun_this.name == "shortgun")
	    rigidbody.AddForce(player.transform.forward * (UnityEngine.Random.Range(6000, 7000)));
	    if (gun_this.name == "1_pistol")
	    rigidbody.AddForce(player.transform.forward * (UnityEngine.Random.Range(2000, 2500)));
	    if (gun_this.name == "ingram_full")
	    rigidbody.AddForce(player.transform.forward * (UnityEngine.Random.Range(5000, 6000)));
	}
	
	public virtual void Awake ()
	{
	}
	
	public virtual void Main()
	{
	}
}
