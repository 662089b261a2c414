/*
 * Sets this renderer's material colour; the boxed argument must be a Color, or the cast throws.
 */
using UnityEngine;
using System;

[Serializable]
public class set_color : MonoBehaviour
{
	
	public virtual  void Start ()
	{	
	}
	
	public virtual  void Update ()
	{
	}

	public virtual  void Set_color_main ( object set_color_main  )
	{
		renderer.material.color = ((Color)set_color_main);
	}
	
	public virtual void Main()
	{
	}
}
