/*
 * Drives one zombie. It does nothing while crawl and stand are true. A standTrigger releases it,
 * and from then on it chases the object named "Player" with a NavMeshAgent and punches on a timer
 * when close. When ApplyDamage drops life to zero, Update lowers the zombie count on ai_main's
 * AI_MAIN and puts a die_zombie copy in the same pose in its place.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class AI_script : MonoBehaviour {
	
	bool playerDead;
	public float distance;
	public bool crawl = true;
	public bool stand = true;
	public GameObject target;
	public Vector3 targetPosition;
	public NavMeshAgent navMeshAgent;
	public Transform die_zombie;
	public bool alive = true;
	public int life = 100;
	public float attack_distance = 1.5f;
	public int damage_player = 1;
	public int k_damage = 1;
	public bool aggressive;
	public AudioClip[] zombie_hit;
	public AudioClip[] run_audio;
	public AudioClip[] walk_audio;
	public GameObject ai_main;
	public AI_MAIN ai_main_script;
	private int seconds = 0;
	private int savedTime = 0;
	public float rate;
	public float next = 0.0f;
	public bool damage;
	private float attackRate = 1f;
	private float nextFireTime = 0f;
	private int m_LastFrameShot = -1;
	
	public virtual void Start ()
	{
		// Layer -1 keeps these base clips below reaction_run, which AddClip creates on the default
		// layer 0, so the hit reaction blends over them.
		animation["walk_fast"].layer = -1;
		animation["punch"].layer = -1;           
        animation["crawl"].layer = -1;
		animation["stand"].layer = -1;
 		life = 100;
		ai_main = GameObject.Find("ai_main");
		ai_main_script = (AI_MAIN)ai_main.GetComponent(typeof(AI_MAIN));
		target = GameObject.Find("Player");
				
		navMeshAgent = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
		navMeshAgent.radius = 0.2f;
		navMeshAgent.acceleration = 1.0f;
		navMeshAgent.stoppingDistance = 2.5f;
		navMeshAgent.height = 0.7f;
		if (gameObject.tag == "men")
		    navMeshAgent.baseOffset = -0.01f;
		else
		    navMeshAgent.baseOffset = -0.035f;
		
		animation.CrossFade("crawl");
		navMeshAgent.speed = 0.7f;
		navMeshAgent.destination = target.transform.position;
		animation.AddClip(animation["zombie_hit"].clip, "reaction_run");
		// Only the Spine and the bones under it take reaction_run, so a hit plays on the upper
		// body while the legs keep walking.
		animation["reaction_run"].AddMixingTransform(transform.Find("mixamorig:Hips/mixamorig:Spine"));
        animation["zombie_hit"].wrapMode = WrapMode.Once;
        animation["reaction_run"].wrapMode = WrapMode.Once;
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider col  )
	{
		// crawl and stand both start true, so Update returns early until this runs; once the 2.5
		// second stand-up ends, stand turns false and the chase begins.
		if (col.tag == "standTrigger" && this.stand)
		{
		crawl = false;
		animation.CrossFade("stand");
		navMeshAgent.speed = 0;		
		yield return new WaitForSeconds(2.5f);		
		stand = false;
		}
					
	}
	
	public virtual void Update ()
	{
		
		if (alive == true)
		    {
				if (playerDead == false)
			    {   
			    if (crawl == true)
				   return; 
				if (stand == true)
				   return; 
				   
				distance = Vector3.Distance(target.transform.position, this.transform.position);				
					
				// stoppingDistance is 2.5, so the zombie attacks within 2.5 units and otherwise
				// walks toward the player's current position.
				if (distance <= navMeshAgent.stoppingDistance)
					{
						navMeshAgent.Stop(true);
						
						Attack ();
					}
				else
					{
						this.Move();
	
					}
		    	
			    }
				
				if (playerDead == true)
				{				    
				    navMeshAgent.enabled = false;
				    animation.CrossFade("idle");
				    
				}
			    }
			    else
			    {
			    // Destroy takes effect at the end of the frame, so this transform can still be
			    // read to pose the copy below.
			    ai_main_script.zombie = ai_main_script.zombie - 1;
			    UnityEngine.Object.Destroy(gameObject);	        
                Transform die_zombie_copy = (Transform)Instantiate(die_zombie, transform.position, transform.rotation);				
				CopyTransformsRecurse (transform, die_zombie_copy);			    
			    }		
					
		
	}
	
	public virtual void ApplyDamage ( int damage_zombie  )
	{
	
		life = life - damage_zombie;
		if (life > 0)
		{
		
			audio.PlayOneShot(this.zombie_hit[UnityEngine.Random.Range(0, this.zombie_hit.Length)]);
			animation.CrossFadeQueued("reaction_run", 0.8f, QueueMode.PlayNow);
				
		}
		else
		{	
			alive = false;
		}
	}
	/// <summary>
	/// Matches each dst child to src's direct child of the same name and copies world position and
	/// rotation down the tree; children with no match keep the prefab pose.
	/// </summary>
	public static  void CopyTransformsRecurse ( Transform src, Transform dst  )
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
	
		{
			IEnumerator iterator1 = dst.GetEnumerator();
			while (iterator1.MoveNext())
			{
				Transform child = (Transform)iterator1.Current;
				Transform curSrc = src.Find(child.name);
				if (curSrc)
				{
					CopyTransformsRecurse(curSrc, child);
				}
			}
		}
	}
	
	public virtual  void Move ()
	{
			animation.CrossFade("walk_fast");
			navMeshAgent.Resume();
			navMeshAgent.destination = target.transform.position;						
			navMeshAgent.speed = 1.3f;                
	}
		public virtual  void Attack ()
	{	
		// After a pause longer than attackRate the schedule restarts one frame back, so a punch
		// fires at once. Example with attackRate 1: at time 10.0, deltaTime 0.02 and nextFireTime
		// 0, it becomes 9.98, one punch starts and nextFireTime moves to 10.98.
		if ((Time.time - attackRate) > nextFireTime) 
			nextFireTime = Time.time - Time.deltaTime;
 
		while (nextFireTime < Time.time) 
		{
			StartCoroutine(AttackOneShot ());
			nextFireTime += attackRate;
		}
	}
	
	public virtual IEnumerator AttackOneShot ()
	{	
		animation.CrossFadeQueued ("punch", 0.5f, QueueMode.PlayNow);
		damage_player = UnityEngine.Random.Range(15,25);
		yield return new WaitForSeconds(attackRate);	
		// distance keeps being refreshed by Update during the wait, so the hit lands only if the
		// player is still within reach when the punch ends.
		if (distance <= navMeshAgent.stoppingDistance)
		target.SendMessageUpwards("ApplyDamagePlayer", damage_player, SendMessageOptions.DontRequireReceiver);		        	    
	}
	
	public virtual  void PlayerDead ()
	{
		playerDead = true;
	}
	
	public virtual void Main()
	{
	}
}
