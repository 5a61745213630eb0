// skeleton: finished by the Round work
using UnityEngine;

/// <summary>
/// Draws a player's avatar in the game: skin, colour, blings and the pointer arrow.
/// </summary>
public class AvatarController : MonoBehaviour
{
	public SpriteRenderer avatarArrowSprite;

	public void Initiate()
	{
	}

	public void SetAvatar(bool pointer)
	{
	}

	public void SetAvatar(string skinName, ColorType colorType)
	{
	}

	public void SetBling(Bling bling, BlingType.Location location)
	{
	}
}
