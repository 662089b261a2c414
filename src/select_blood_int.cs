/*
 * At start, gives this object's renderer the assigned material and sets its main texture to the
 * entry set_texture picks.
 */
using System;
using UnityEngine;

[Serializable]
public class select_blood_int : MonoBehaviour {
	public int set_texture = 0;
	public Material int_material;
	public Texture2D[] int_textures;

	public virtual void Start () {
		transform.renderer.material = int_material;
		// set_texture must be a valid index into int_textures.
		transform.renderer.material.mainTexture = int_textures[set_texture];
	}

	public virtual void Update () {
	}

	public virtual void Main () {
	}
}
