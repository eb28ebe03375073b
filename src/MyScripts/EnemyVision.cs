using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MyScripts
{
	public class EnemyVision : MonoBehaviour
	{
		private void Start()
		{
			Player = GameObject.FindWithTag("Player");
			Prisoner = GameObject.Find("Prisoner");
			Animator_Prisoner = Prisoner.GetComponent<Animator>();
			GameManager = GameObject.Find("GameManager");
			Shotgun = GameObject.Find("Shotgun");
		}

		/// <summary>
		/// FixedUpdate runs on the fixed physics timestep, not once per frame like Update. Each ray
		/// looks Range ahead, past the IgnoreRaycast layers; the player in sight is spotted, and
		/// out of sight the spotting ends after a wait.
		/// </summary>
		private void FixedUpdate()
		{
			See = false;
			foreach (GameObject ray in Rays)
			{
				RaycastHit hit;
				if (Physics.Raycast(ray.transform.position, ray.transform.forward, out hit, Range, ~IgnoreRaycast) && hit.transform.gameObject == Player)
				{
					See = true;
				}
			}
			if (See)
			{
				Spotted = true;
				if (spottedFalse != null)
				{
					StopCoroutine(spottedFalse);
					spottedFalse = null;
				}
			}
			else if (Spotted && spottedFalse == null)
			{
				spottedFalse = StartCoroutine(SpottedFalse());
			}
		}

		private void Update()
		{
			if (Spotted)
			{
				Prisoner.transform.LookAt(player);
			}
			if (See && !Shot)
			{
				Shoot();
			}
		}

		public void SwitchWay()
		{
			Prisoner.GetComponent<Prisoner>().NextWay();
		}

		public IEnumerator SpottedFalse()
		{
			yield return new WaitForSeconds(2f);
			Spotted = false;
			spottedFalse = null;
			SwitchWay();
		}

		/// <summary>
		/// One shot: the next waits for AfterShoot.
		/// </summary>
		public void Shoot()
		{
			Shot = true;
			Animator_Prisoner.SetTrigger("Shoot");
			shotEffect = Instantiate(ShotEffect, ShotEffectPivot.transform.position, ShotEffectPivot.transform.rotation, ShotEffectPivot.transform);
			Destroy(shotEffect, 0.5f);
			ShootBox.SetActive(true);
			StartCoroutine(AfterShoot());
		}

		public IEnumerator AfterShoot()
		{
			yield return new WaitForSeconds(0.5f);
			ShootBox.SetActive(false);
			Shot = false;
		}

		public LayerMask IgnoreRaycast;

		public float Range;

		public GameObject[] Rays;

		public GameObject ShootBox;

		private GameObject Prisoner;

		private GameObject Player;

		/// <summary>
		/// SerializeField makes Unity save this private field and show it in the Inspector, so the
		/// reference is set there rather than in code.
		/// </summary>
		[SerializeField]
		private Transform player;

		private GameObject GameManager;

		private bool Spotted;

		private Animator Animator_Prisoner;

		private Coroutine spottedFalse;

		private bool See;

		private GameObject Shotgun;

		public GameObject ShotEffect;

		private GameObject shotEffect;

		public GameObject ShotEffectPivot;

		private bool Shot;
	}
}
