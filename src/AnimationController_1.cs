/*
 * Tracks the player's health and animates the held gun. Each frame, health regenerates slowly and
 * the gun plays "move" or "idle" depending on whether the character controller has any velocity.
 * Start must find the object tagged "ai_main" before any damage arrives, because ApplyDamagePlayer
 * sets its AI_MAIN dead flag when health reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationController_1 : MonoBehaviour
{
    public GameObject gun;
    public float rate;
    public int regenerate_k = 1;
    public float next;
    public CharacterController character;
    public Transform thisTransform;
    public AudioClip[] damage_sound;
    public AudioClip die;
    public int life = 100;
    public GameObject ai_main;
    public AI_MAIN ai_main_script;
    public float speed;
    public AudioClip[] walkSounds;
    public float audioStepLength = 0.3f;
    public virtual void Awake()
    {
    }
    public virtual void Start()
    {
        ai_main = GameObject.FindWithTag("ai_main");
        ai_main_script = (AI_MAIN)ai_main.GetComponent(typeof(AI_MAIN));
    }
    public virtual void Update()
    {
        Regenerate();
        // Any nonzero speed counts as moving. The bool is boxed into Move's object parameter and
        // converted back there.
        if (gun) Move(character.velocity.magnitude > 0);
    }
    public virtual void Move(object move)
    {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(move)) gun.animation.CrossFade("move");
        else gun.animation.CrossFade("idle");
    }
    public virtual void ApplyDamagePlayer(int damage_player)
    {
        audio.PlayOneShot(damage_sound[UnityEngine.Random.Range(0, damage_sound.Length)]);
        life -= damage_player;
        // At zero or below, life is clamped to 0 and blood receivers get the end message instead
        // of the normal flash.
        if (life <= 0)
        {
            ai_main_script.dead = true;
            audio.PlayOneShot(die);
            life = 0;
            BroadcastMessage("Flash_blood_end", SendMessageOptions.DontRequireReceiver);
        }
        else BroadcastMessage("Flash_Blood", SendMessageOptions.DontRequireReceiver);
    }
    public virtual void Regenerate()
    {
        if (life < 100)
        {
            // Adds regenerate_k once every rate seconds while life is under 100. For example, rate
            // 0.5 and regenerate_k 1 give 2 points per second.
            if (Time.time > next)
            {
                next = Time.time + rate;
                life += regenerate_k;
            }
        }
    }
}
