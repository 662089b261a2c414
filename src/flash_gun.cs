/*
 * Shows this object's renderer for 0.05 seconds each time the Flash_Gun coroutine runs, giving a
 * brief flash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class flash_gun : MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual IEnumerator Flash_Gun()
    {
        renderer.enabled = true;
        yield return new WaitForSeconds(0.05f);
        renderer.enabled = false;
    }
}
