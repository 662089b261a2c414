using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class flash_blood : MonoBehaviour{
    public float time_flash;
    public flash_blood() {
        time_flash = 0.05f;
    }
    /// <summary>
    /// Stays hidden until Flash_Blood or Flash_blood_end enables the renderer.
    /// </summary>
    public virtual void Start()
    {
        renderer.enabled = false;
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Shows the overlay for time_flash seconds (0.05 by default). The wait uses scaled time, so it
    /// stalls while timeScale is 0.
    /// </summary>
    public virtual IEnumerator Flash_Blood()
    {
        renderer.enabled = true;
        yield return new WaitForSeconds(time_flash);
        renderer.enabled = false;
    }
    
    public virtual void Flash_blood_end()
    {
        renderer.enabled = true;
    }
    
    public virtual void Main()
    {
    }
}
