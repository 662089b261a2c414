using System;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour {
	public virtual void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public virtual void Update () {
		Touch[] touches = Input.touches;
		for(int i = 0; i < touches.Length; i++){
			// Only a touch's first frame counts, so a held finger fires a button once.
			if(touches[i].phase == TouchPhase.Began){
				Ray ray = Camera.main.ScreenPointToRay(touches[i].position);
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit)){
					if(hit.collider.gameObject.tag == "about"){
					}
					if(hit.collider.gameObject.tag == "play"){
						Application.LoadLevel("first");
					}
					if(hit.collider.gameObject.tag == "exit"){
						Application.Quit();
					}
				}
			}
		}
	}

	public virtual void Main () {
	}
}
