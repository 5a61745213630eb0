using Gamelogic.Grids;
using UnityEngine;

/// <summary>
/// The moving head of a player: while its player is alive it moves in the player's currentDirection
/// at speed * speedMultiplier (through its Rigidbody2D), and it remembers the last cell the map was
/// told of.
/// </summary>
public class HeadController : MonoBehaviour
{
	public PlayerController player;

	[System.NonSerialized]
	public PointyHexPoint? cell;

	Rigidbody2D body;

	void Awake()
	{
		body = GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// Puts the head at a position; the cell there is entered anew on the next frame.
	/// </summary>
	public void Initiate(Vector3 position)
	{
		transform.position = position;
		cell = null;
	}

	void Update()
	{
		bool moving = player != null && player.status == PlayerStatusType.Alive;
		body.velocity = moving ? player.currentDirection.normalized * (player.speed * player.speedMultiplier) : Vector2.zero;
	}
}
