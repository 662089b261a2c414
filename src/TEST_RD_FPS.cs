/*
 * At start, replaces itself with a die_zombie copy placed and posed exactly like it.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class TEST_RD_FPS : MonoBehaviour {
	
	public Transform die_zombie;
	
	public virtual void Start ()
	{
	// Destroy takes effect at the end of the frame, so this transform is still readable for the
	// copy below.
	Destroy(this.gameObject);
	Transform die_zombie_copy = (Transform)Instantiate(die_zombie, this.transform.position, this.transform.rotation);
	CopyTransformsRecurse (this.transform, die_zombie_copy);
	}
	
	public virtual void Update ()
	{
	}
	
	/// <summary>
	/// Walks dst's children and copies world position and rotation from src's direct child with the
	/// same name; unmatched children keep the prefab pose.
	/// </summary>
	public static  void CopyTransformsRecurse ( Transform src, Transform dst  )
	{
	    dst.position = src.position;
		dst.rotation = src.rotation;
	
		{
			IEnumerator iterator1 = dst.GetEnumerator();
			while (iterator1.MoveNext())
			{
				Transform child = (Transform)iterator1.Current;
				Transform curSrc = src.Find(child.name);
				if (curSrc)
				{
					CopyTransformsRecurse(curSrc, child);
				}
			}
		}
	}	
	
	
	public virtual void Main()
	{
	}
}
