/*
 * Spawns a random prefab from zombie_array at this object's position and rotation when it gets the
 * InstantZombie message; Start and InstantBoss do nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BackGDown : MonoBehaviour {
	public Transform[] zombie_array;

	public void Start () {
	}

	public void InstantZombie () {
		var instin_count = zombie_array.get_length();
		var rendom_count = UnityEngine.Random.Range(0, instin_count);
		var zombie_object = zombie_array[rendom_count];
		UnityEngine.Object.Instantiate(zombie_object, transform.position, transform.rotation);
	}

	public void InstantBoss () {
	}
}
