/*
 * Runs a player-held gun that fires hitscan shots from the main camera, tracks ammunition and
 * plays reload, select and put-away animations as coroutines. Fire paces shots by fireRate and
 * sends each one through FireOneShot. FireOneShot starts Shot, and it can also start Reload when
 * the clip runs dry. Shot casts a ray, or a sphere for the shotgun, and passes each hit to
 * CheckCast for effects and damage. LateUpdate lights the muzzle flash only on frames that fired,
 * and the component stays disabled between shots. SetWeapon chooses stats from the game object's
 * name before Start fills the clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MachineGun : MonoBehaviour
{
    public bool canFire;
    public bool shotgun;
    public float radiusShotgun;
    public bool pistol;
    public bool is_reload;
    public bool putaway;
    public bool select;
    public float range = 10F;
    public float fireRate = 0.05F;
    public int damage_zombie = 5;
    public int bulletsPerClip = 40;
    public int bulletsLeft;
    public int clips = 20;
    public int max_clips = 15;
    private ParticleEmitter hitParticles;
    public Renderer muzzleFlash;
    private float nextFireTime;
    /// <summary>
    /// Starts at -1 so it cannot equal Time.frameCount before the first shot, and no flash shows.
    /// </summary>
    private int m_LastFrameShot = -1;
    public GameObject sparks;
    public AudioClip fire;
    public AudioClip cock;
    public AudioClip reload;
    public AudioClip dry_fire;
    public AudioClip wall_ric;
    public AudioClip barrel_ric;
    public GameObject blood;
    public Transform parent_object;
    public Player_Fire parent_object_script;
    public object w, h;

    public GameObject cross;

    public virtual void Start()
    {
        SetWeapon();
        // Runs after SetWeapon, so the zero that SetWeapon writes to bulletsLeft is replaced by a
        // full clip of the chosen size.
        bulletsLeft = bulletsPerClip;
        parent_object = transform.parent;
        parent_object_script = (Player_Fire)parent_object.gameObject.GetComponent(typeof(Player_Fire));
        muzzleFlash.enabled = false;
        w = Screen.width / 2;
        h = Screen.height / 2;
        cross = GameObject.Find("Crosshair");
    }
    public virtual void LateUpdate()
    {
        if (m_LastFrameShot == Time.frameCount)
        {
            enabled = true;
            muzzleFlash.enabled = true;
            muzzleFlash.transform.localScale = new Vector3(UnityEngine.Random.Range(-0.01f, -0.015f), 0, UnityEngine.Random.Range(-0.01f, -0.015f));
        }
        else
        {
            // Disabling the component stops LateUpdate from running until FireOneShot sets enabled
            // back to true.
            enabled = false;
            muzzleFlash.enabled = false;
        }
    }
    public virtual void Fire()
    {
        if (bulletsLeft == 0) return;
        // After a pause, this keeps the idle time from turning into a burst. For example, with
        // fireRate 0.1, nextFireTime 2.0 and time 5.0, nextFireTime resets to the start of this
        // frame and one shot fires.
        if (Time.time - fireRate > nextFireTime) nextFireTime = Time.time - Time.deltaTime;
        // Fires every shot whose time has come, so a slow frame still keeps the rate. With
        // fireRate 0.05, time 5.0 and deltaTime 0.1, shots fire at 4.9 and 4.95, and nextFireTime
        // ends at 5.0.
        while (nextFireTime < Time.time && bulletsLeft != 0)
        {
            audio.PlayOneShot(fire);
            animation.PlayQueued("fire", QueueMode.PlayNow);
            FireOneShot();
            nextFireTime += fireRate;
        }
    }
    public virtual void FireOneShot()
    {
        StartCoroutine(Shot());
        bulletsLeft--;
        m_LastFrameShot = Time.frameCount;
        enabled = true;
        // On an empty clip, the pistol always reloads, but other weapons reload only while clips
        // is nonzero.
        if (bulletsLeft == 0)
        {
            if (pistol) StartCoroutine(Reload());
            else if (clips != 0) StartCoroutine(Reload());
        }
    }
    public virtual IEnumerator Reload()
    {
        // Waits for the fire animation to finish before the reload begins.
        yield return new WaitForSeconds(animation["fire"].length);
        if (shotgun == false)
        {
            is_reload = true;
            audio.PlayOneShot(reload);
            animation.PlayQueued("reload", QueueMode.PlayNow);
            yield return new WaitForSeconds(animation["reload"].length);
            // The pistol refills without spending a clip, while other guns use one clip per
            // reload.
            if (clips > 0)
                if (!pistol)
                {
                    clips--;
                    bulletsLeft = bulletsPerClip;
                }
                else bulletsLeft = bulletsPerClip;
            is_reload = false;
        }
        else
        {
            is_reload = true;
            // Plays four insert cycles, however large bulletsPerClip is.
            for (int i = 0; i < 4; i++)
            {
                animation.PlayQueued("reload", QueueMode.PlayNow);
                audio.PlayOneShot(dry_fire);
                yield return new WaitForSeconds(animation["reload"].length);
            }
            animation.PlayQueued("cock", QueueMode.PlayNow);
            audio.PlayOneShot(cock);
            yield return new WaitForSeconds(animation["cock"].length);
            if (clips > 0)
            {
                // For the shotgun, clips counts shells. Starting from 16 with 4 per load, clips
                // goes 12, 8, 4, 0, and then FireOneShot stops starting reloads.
                clips -= bulletsPerClip;
                bulletsLeft = bulletsPerClip;
            }
            is_reload = false;
        }
    }
    public virtual IEnumerator Select()
    {
        select = true;
        audio.PlayOneShot(cock);
        animation.PlayQueued("select", QueueMode.PlayNow);
        yield return new WaitForSeconds(animation["select"].length);
        select = false;
    }
    public virtual IEnumerator PutAway()
    {
        // With no weapon selected, the next weapon is chosen at once without the put-away
        // animation.
        if (parent_object_script.current_weapon == 0)
        {
            parent_object_script.current_weapon = parent_object_script.current_weapon + 1;
            // Wraps 4 back to 1, so selection cycles through weapons 1, 2 and 3.
            if (parent_object_script.current_weapon == 4) parent_object_script.current_weapon = 1;
            parent_object_script.SelectWeapon(parent_object_script.current_weapon);
        }
        else
        {
            putaway = true;
            animation.PlayQueued("putaway", QueueMode.PlayNow);
            yield return new WaitForSeconds(animation["putaway"].length);
            parent_object_script.current_weapon = parent_object_script.current_weapon + 1;
            if (parent_object_script.current_weapon == 4) parent_object_script.current_weapon = 1;
            parent_object_script.SelectWeapon(parent_object_script.current_weapon);
            putaway = false;
        }
    }
    public virtual int GetBulletsLeft()
    {
        return bulletsLeft;
    }
    public virtual IEnumerator Shot()
    {
        if (shotgun)
        {
            // SphereCastAll returns every collider along the sphere's path, so one blast can hit
            // several targets, and each hit gets its own CheckCast.
            RaycastHit[] hitShotgun = Physics.SphereCastAll(Camera.main.transform.position, radiusShotgun, Camera.main.transform.TransformDirection(Vector3.forward), range);
            for (int i = 0; i < hitShotgun.Length; i++) StartCoroutine(CheckCast(hitShotgun[i]));
            yield return new WaitForSeconds(0.4f);
            audio.PlayOneShot(cock);
        }
        else
        {
            RaycastHit hitGun = new RaycastHit();
            // Viewport point (0.5, 0.5) is the screen centre, and only the nearest hit within
            // range is handled.
            if (Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0)), out hitGun, range)) StartCoroutine(CheckCast(hitGun));
        }
    }
    public virtual IEnumerator CheckCast(RaycastHit hit)
    {
        // The 0.07 second delay lets the blood appear before damage is sent. SendMessageUpwards
        // reaches ApplyDamage on the collider's object or its parents, and no receiver is needed.
        if (hit.collider.gameObject.tag == "zombie")
        {
            Instantiate(blood, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
            yield return new WaitForSeconds(0.07f);
            hit.collider.SendMessageUpwards("ApplyDamage", damage_zombie, SendMessageOptions.DontRequireReceiver);
        }
        if (hit.collider.gameObject.tag == "head")
        {
            Instantiate(blood, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
            yield return new WaitForSeconds(0.07f);
            // A head hit multiplies damage by 100. For example, a pistol roll of 20 to 24 deals
            // 2000 to 2400.
            hit.collider.SendMessageUpwards("ApplyDamage", damage_zombie * 100, SendMessageOptions.DontRequireReceiver);
        }
        if (hit.collider.gameObject.tag == "barrel")
        {
            yield return new WaitForSeconds(0.1f);
            audio.PlayOneShot(barrel_ric);
            Instantiate(sparks, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
        if (hit.collider.gameObject.tag == "wall")
        {
            yield return new WaitForSeconds(0.1f);
            audio.PlayOneShot(wall_ric);
            Instantiate(sparks, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
    }
    /// <summary>
    /// Damage is rolled once here, not on each shot. Integer Random.Range leaves out its upper
    /// bound, so the pistol rolls 20 to 24 and the ingram 20 to 34. Names that match no case keep
    /// the inspector values.
    /// </summary>
    public virtual void SetWeapon()
    {
        float damage_shotgun = 100;
        if (transform.gameObject.name == "1_pistol")
        {
            range = 10F;
            fireRate = 0.4F;
            damage_zombie = UnityEngine.Random.Range(20, 25);
            bulletsPerClip = 10;
            bulletsLeft = 0;
            clips = 1;
            max_clips = 1;
        }
        if (transform.gameObject.name == "ingram_full")
        {
            range = 10F;
            fireRate = 0.1F;
            damage_zombie = UnityEngine.Random.Range(20, 35);
            bulletsPerClip = 30;
            bulletsLeft = 0;
            clips = 5;
            max_clips = 5;
        }
        if (transform.gameObject.name == "shortgun")
        {
            radiusShotgun = 1.3f;
            range = 4.5F;
            fireRate = 1.4F;
            damage_zombie = (int)damage_shotgun;
            bulletsPerClip = 4;
            bulletsLeft = 0;
            clips = 16;
            max_clips = 16;
        }
    }
}
