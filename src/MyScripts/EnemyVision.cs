using System.Collections;
using System.Collections.Generic;
using MyScripts;
using UnityEngine;

namespace MyScripts
{
	public class EnemyVision : MonoBehaviour
	{
		private void Start()
		{
		}

		/// <summary>
		/// FixedUpdate runs on the fixed physics timestep, not once per frame like Update.
		/// </summary>
		private void FixedUpdate()
		{
		}

		private void Update()
		{
		}

		public void SwitchWay()
		{
		}

		public IEnumerator SpottedFalse()
		{
			return null;
		}

		public void Shoot()
		{
		}

		public IEnumerator AfterShoot()
		{
			return null;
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
