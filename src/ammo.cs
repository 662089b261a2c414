using System;
using UnityEngine;

[Serializable]
public class ammo : MonoBehaviour{
    public AudioClip qwe;
    public float distance;
    public GameObject gun_object;
    public MachineGun gun_object_script;
    public ammo()
    {
    }
    
    public virtual void Start()
    {
    }
    
    /// <summary>
    /// Checks every touch this frame. Tapping an object tagged ammo within 3 units of the camera
    /// refills the clips to max_clips.
    /// </summary>
    public virtual void Update()
    {
        Touch[] touches = Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            if (touches[i].phase == TouchPhase.Began) {
                Ray ray = Camera.main.ScreenPointToRay(touches[i].position);
                RaycastHit hit = default(RaycastHit);
                if ( Physics.Raycast(ray, out hit) && (hit.collider.gameObject.tag == "ammo")) {
                    gun_object = GameObject.FindWithTag("gun");
                    gun_object_script = (MachineGun) gun_object.GetComponent(typeof(MachineGun));
                    distance = Vector3.Distance(hit.transform.position, Camera.main.transform.position);
                    // A pickup that is too far away is skipped, but later touches in the same
                    // frame are still checked.
                    if (distance > 3) continue;
                    audio.PlayOneShot(qwe);
                    gun_object_script.clips = gun_object_script.max_clips;
                    // If the magazine is empty and clips are now available, a reload starts at
                    // once.
                    if (gun_object_script.bulletsLeft == 0 && gun_object_script.clips != 0) StartCoroutine(gun_object_script.Reload());
                }
                
            }
            
        }
        
    }
    
    public virtual void Main()
    {
    }
}
