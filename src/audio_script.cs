/*
 * Empty behaviour whose only effect is requiring an AudioSource on its object.
 */
using System;
using UnityEngine;

[Serializable, RequireComponent(typeof(AudioSource))]
public class audio_script : MonoBehaviour{
    public audio_script()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
