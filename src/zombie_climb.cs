/*
 * After 3.4 seconds, replaces itself with a zombie copy, then matches the copy's bones to its own
 * pose by name through CopyTransformsRecurse.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class zombie_climb : MonoBehaviour {
	
	public Transform zombie;
	
	
	
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(3.4f);
		// Destroy is deferred until the frame ends, so this transform can still be read while the
		// copy is posed.
		Destroy(this.gameObject);
		Transform zombie_copy = (Transform)Instantiate(zombie, new Vector3 (transform.position.x, 0.25f, transform.position.z), transform.rotation);
	    CopyTransformsRecurse (transform, zombie_copy);
	}
	
	public virtual void Update ()
	{
	
	}
	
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
