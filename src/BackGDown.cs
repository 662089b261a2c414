using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BackGDown : MonoBehaviour {
	public Transform[] zombie_array;

	public void Start () {
	}

	/// <summary>
	/// Reached through SendMessageUpwards from AI_MAIN. It spawns a random entry at this object's
	/// pose, and an empty array throws.
	/// </summary>
	public void InstantZombie () {
		var zombie_object = zombie_array[UnityEngine.Random.Range(0, zombie_array.get_length())];
		UnityEngine.Object.Instantiate(zombie_object, transform.position, transform.rotation);
	}

	public void InstantBoss () {
	}
}
