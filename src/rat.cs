using System;
using UnityEngine;

[Serializable]
public class rat : MonoBehaviour {
	public float dist;
	public GameObject[] ratTargets;
	public Transform ratTarget;
	public NavMeshAgent navMeshAgent;

	public void Start () {
		navMeshAgent = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
		ratTargets = GameObject.FindGameObjectsWithTag("instantZombie");
		// At least one object must be tagged instantZombie, or indexing the empty array throws.
		ratTarget = ratTargets[UnityEngine.Random.Range(0, ratTargets.Length)].transform;
		navMeshAgent.destination = ratTarget.position;
	}

	public void Update () {
		dist = Vector3.Distance(ratTarget.position, transform.position);
		if (dist > navMeshAgent.stoppingDistance) {
			return;
		}
		// Within stopping distance a random target is drawn. If it is the same one, the draw
		// repeats on the next frame.
		Transform lastTarget = ratTarget;
		ratTarget = ratTargets[UnityEngine.Random.Range(0, ratTargets.Length)].transform;
		if (ratTarget == lastTarget) {
			return;
		}
		navMeshAgent.destination = ratTarget.position;
	}
}
