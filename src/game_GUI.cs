/*
 * Empty behaviour: every method body is blank, so it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class game_GUI : MonoBehaviour{
    public game_GUI()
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
