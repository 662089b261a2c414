/*
 * Serializable data holder for one weapon's firing settings, ammunition counts, muzzle renderer,
 * shot sound and ammo HUD textures, editable in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponClass {
	public bool firearms;
	public float fireRate;
	public int bulletperClip;
	public int WeaponPower;
	public Renderer Muzzle;
	public AudioClip shootSound;
	public Texture[] WeaponBulletGUI;
	public int MaxNbrClip;
	public float NbClip;
	public int bulletleft;
	public float nextFireTime;
	public float bulletinMagasine;
}
