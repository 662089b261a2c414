using System;
using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour{
    public float timeOut;
    public bool detachChildren;
    public TimedObjectDestructor() {
        timeOut = 1f;
    }
    public virtual void Awake()
    {
        // Scheduled in Awake, so timeOut must be set before the object wakes. The default is 1
        // second.
        Invoke("DestroyNow", timeOut);
    }
    
    public virtual void DestroyNow()
    {
        // Detached children outlive the destroyed parent.
        if (detachChildren) transform.DetachChildren();
        Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }
}
