// Stand-in for the device's native share sheet (a device service, not rebuilt): nothing leaves the
// machine; a share prints what the sheet would offer to other apps.
using System;
using UnityEngine;

public static class ShareSheet
{
	public static void ShareImage(Texture2D image)
	{
		Console.WriteLine("[Share] " + (image == null ? "no image" : "image " + image.width + "x" + image.height));
	}
}
