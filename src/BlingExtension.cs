/*
 * Shows a Bling either on a world SpriteRenderer, using its game sprite, or on a UI Image, using
 * its catalog sprite, and tints it with its colour. A null Bling clears the sprite and hides the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public static class BlingExtension
{
	public static void SetBling(this SpriteRenderer spriteRenderer, Bling bling)
	{
		if (bling == null)
		{
			spriteRenderer.sprite = null;
			spriteRenderer.gameObject.SetActive(false);
		} else
		{
			spriteRenderer.sprite = bling.spriteGame;
			spriteRenderer.color = bling.color;
			spriteRenderer.gameObject.SetActive(true);
		}
	}

	public static void SetBling(this Image image, Bling bling)
	{
		if (bling == null)
		{
			image.sprite = null;
			image.gameObject.SetActive(false);
		} else
		{
			image.sprite = bling.sprite;
			image.color = bling.color;
			image.gameObject.SetActive(true);
		}
	}
}
