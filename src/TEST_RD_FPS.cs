using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class TEST_RD_FPS : MonoBehaviour {
	
	public Transform die_zombie;
	
	public virtual void Start ()
	{
	Destroy(this.gameObject);
	Transform DC =((Transform) Instantiate(die_zombie, this.transform.position, this.transform.rotation));
	CopyTransformsRecurse (this.transform, DC);
	}
	
	public virtual void Update ()
	{
	}
	
	public static  void CopyTransformsRecurse ( Transform scr, Transform dst  )
	{
	    dst.position = scr.position;
		dst.rotation = scr.rotation;
	
		{
			IEnumerator iterator1 = dst.GetEnumerator();
			while (iterator1.MoveNext())
			{
				Transform child = (Transform)iterator1.Current;
				Transform curSrc = scr.Find(child.name);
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
