using System;
using UnityEngine;

[Serializable]
public class level_complete : MonoBehaviour{
    public level_complete()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Plays this object's AudioSource, so one must be attached.
    /// </summary>
    public virtual void Level_complete()
    {
        audio.Play();
    }
    
    public virtual void Main()
    {
    }
}
