using System;
using UnityEngine;

[Serializable]
public class ambient_sound : MonoBehaviour{
    public GameObject sound;
    public ambient_sound()
    {
    }
    
    public virtual void Start()
    {
        audio.Play();
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Stops this object's audio, then spawns the sound prefab at this object's position and
    /// rotation.
    /// </summary>
    public virtual void Sound()
    {
        audio.Stop();
        UnityEngine.Object.Instantiate(sound, transform.position, transform.rotation);
    }
    
    public virtual void Main()
    {
    }
}
