/*
 * Plays a random death sound when is_rd is set. After 0.7 seconds it spawns blood_floor under
 * position_blood, at the height of the object named "floor". Then, if is_destroy, it removes
 * itself after destroy_time.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Destroy_RD : MonoBehaviour {
	
	public AudioClip[] die_sound;
	public bool is_rd;
	public GameObject blood_floor;
	public Transform position_blood;
	public bool is_destroy = true;
	public float destroy_time = 5.0f;
	
	public virtual IEnumerator Start ()
	{
	GameObject floor = GameObject.Find("floor");
	if (is_rd == true)
	{
	int die = UnityEngine.Random.Range(0, die_sound.GetLength(0));	
	audio.PlayOneShot(die_sound[die]);
	yield return new WaitForSeconds(0.7f);
	Instantiate(blood_floor, new Vector3(position_blood.position.x, floor.transform.position.y, position_blood.position.z), Quaternion.identity);
    }
	// With is_rd set, the destroy_time countdown starts only after the 0.7 second wait.
	if (is_destroy == true)
    Destroy(this.gameObject, destroy_time);
	}
	
	public virtual void Update ()
	{
	
	}
	
	public virtual void Main()
	{
	}
}
