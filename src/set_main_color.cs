using System;
using UnityEngine;

/// <summary>
/// Expects a boxed Color; any other argument type throws on the cast.
/// </summary>
[Serializable]
public class set_main_color : MonoBehaviour{
    public set_main_color()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Set_color(object set_color)
    {
        renderer.material.color = (Color)set_color;
    }
    
    public virtual void Main()
    {
    }
}
