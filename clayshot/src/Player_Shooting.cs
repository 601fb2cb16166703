/*
 * Fires from a ten-round magazine with a one-second cooldown. Each Fire1 press while On_Off is
 * true spends a bullet, hides its icon, spawns the bullet and muzzle flash, plays the animation
 * and sound, and clears On_Off. Update counts reloading_time while On_Off is false and re-arms
 * once it passes one second. shooting is raised on the shot and lowered after 0.1 seconds, which
 * gives Player a short window to register a hit.
 */
using UnityEngine;
using System.Collections.Generic;

namespace clayshot{
public class Player_Shooting : MonoBehaviour {
	public GameObject Player_Bullet;
	/// <summary>
	/// It is static so that Button and Player can read it and set it.
	/// </summary>
	public static bool On_Off = true;
	public Animator anim;
	public float Speed;
	public float reloading_time;
	public GameObject The_Bullet;
	public GameObject Reload;
	public Transform Reload_center;
	private float RandX;
	private float RandY;
	private float ShakePower;
	public GameObject camerapos;
	Vector2 shakeCameraPos;
	public GameObject Gun_Muz;
	public Transform Gun_Muz_pos;
	public AudioSource Reloading;
	public int bullet_current;
	public int bullet_Limit;
	public List<GameObject> bullet_set;
	public static bool shooting;
	// Use this for initialization
	void Start () {
		RandX = 0;
		RandY = 1;
		anim = GetComponent<Animator>();
		reloading_time = 0;
		ShakePower = 1;
		On_Off = true;
		bullet_current = 10;
		bullet_Limit = 10;
		shooting = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1") && On_Off == true)
		{
			if(bullet_current > 0)
			{
				
				// The icon index is bullet_current-1, so icons hide from last to first; with 10
				// rounds, bullet_set[9] goes first.
				bullet_set[bullet_current-1].SetActive(false);
				bullet_current --;
				reloading_time = 0;
				RandX = Random.Range(-5, 5);
				RandY = Random.Range(-1, 8);
				Instantiate(The_Bullet, transform.position, transform.rotation);
				Instantiate(Gun_Muz,Gun_Muz_pos.position, Gun_Muz_pos.rotation);
				anim.Play("Shoot");
				audio.Play();
				On_Off = false;
				shooting = true;
			}
			else
			{
					// An empty magazine only plays the reload sound; the refill comes from
					// Player.bullet_reset.
					Reloading.Play();

				shooting = false;
			}

		}


		if(On_Off == false)
		{
			reloading_time += Time.deltaTime; 
		}
		if(reloading_time > 1)
		{
			reloading_time = 0;
			On_Off = true;
			Reloading.Play();
		}
		if(reloading_time > 0.1)
		{
		shooting = false;
		}
	}

	
	/// <summary>
	/// Offsets camerapos inside a circle of radius ShakePower, which shrinks by 3 per second. Once
	/// the radius reaches zero, the camera returns to the origin and the radius is set back to 1.
	/// </summary>
	void Shake()
	{
		Debug.Log ("Camera Shaek");
		shakeCameraPos = Random.insideUnitCircle * ShakePower;
		camerapos.transform.localPosition = new Vector3(shakeCameraPos.x, shakeCameraPos.y, 0);

		if(ShakePower > 0)
		{
		ShakePower -= 3 * Time.deltaTime;

	
		}
		else
		{
		camerapos.transform.localPosition = new Vector3(0,0,0);
		ShakePower = 1;
		}
	}

	/// <summary>
	/// Resets the counts only; unlike Player.bullet_reset, it does not reactivate the icons.
	/// </summary>
	void bullet_reset()
	{
		bullet_current = 10;
		bullet_Limit = 10;
	}
}
}
