using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000021")]
public class CharacterSpawner : MonoBehaviour
{
	/// <summary>
	/// Unity calls Awake before Start, and Start before the first Update, so anything set up here
	/// is ready for both.
	/// </summary>
	[Token(Token = "0x60000E4")]
	[Address(RVA = "0x372530", Offset = "0x372530", VA = "0x372530")]
	private void Awake()
	{
	}

	/// <summary>
	/// Only on the first start: the player at a random spawn point, if there is one, and the
	/// prisoner at the prison point.
	/// </summary>
	[Token(Token = "0x60000E5")]
	[Address(RVA = "0x372738", Offset = "0x372738", VA = "0x372738")]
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

	[Token(Token = "0x60000E6")]
	[Address(RVA = "0x372BE0", Offset = "0x372BE0", VA = "0x372BE0")]
	private void Start()
	{
		PointRandomiser();
	}

	/// <summary>
	/// Runs once per rendered frame, so any cost here grows with frame rate.
	/// </summary>
	[Token(Token = "0x60000E7")]
	[Address(RVA = "0x372C2C", Offset = "0x372C2C", VA = "0x372C2C")]
	private void Update()
	{
	}

	[FieldOffset(Offset = "0xC")]
	[Token(Token = "0x40000C7")]
	public GameObject Player;

	[Token(Token = "0x40000C8")]
	[FieldOffset(Offset = "0x10")]
	public GameObject Prisoner;

	/// <summary>
	/// Public, so Unity serializes it and it is filled in the Inspector; it may be left empty.
	/// </summary>
	[FieldOffset(Offset = "0x14")]
	[Token(Token = "0x40000C9")]
	public GameObject[] SpawnPoints;

	[Token(Token = "0x40000CA")]
	[FieldOffset(Offset = "0x18")]
	public GameObject PrisonPoint;

	[FieldOffset(Offset = "0x1C")]
	[Token(Token = "0x40000CB")]
	private int FirstStart;
}
