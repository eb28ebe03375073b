using UnityEngine;

public class CharacterSpawner : MonoBehaviour
{
	/// <summary>
	/// Unity calls Awake before Start, and Start before the first Update, so anything set up here
	/// is ready for both.
	/// </summary>
	private void Awake()
	{
	}

	/// <summary>
	/// Only on the first start: the player at a random spawn point, if there is one, and the
	/// prisoner at the prison point.
	/// </summary>
	private void PointRandomiser()
	{
		if (FirstStart != 0)
		{
			return;
		}
		FirstStart = 1;
		if (SpawnPoints.Length > 0)
		{
			Player.transform.position = SpawnPoints[Random.Range(0, SpawnPoints.Length)].transform.position;
		}
		Prisoner.transform.position = PrisonPoint.transform.position;
	}

	private void Start()
	{
		PointRandomiser();
	}

	/// <summary>
	/// Runs once per rendered frame, so any cost here grows with frame rate.
	/// </summary>
	private void Update()
	{
	}

	public GameObject Player;

	public GameObject Prisoner;

	/// <summary>
	/// Public, so Unity serializes it and it is filled in the Inspector; it may be left empty.
	/// </summary>
	public GameObject[] SpawnPoints;

	public GameObject PrisonPoint;

	private int FirstStart;
}
