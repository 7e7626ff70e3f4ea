// Stand-in for the share dialog of the Stan's Assets Android plug-in: nothing is shared, the caption, the
// text and the image's size are printed.
using System;
using UnityEngine;

public static class SPShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture)
	{
		string image = texture != null ? "image " + texture.width + "x" + texture.height : "no image";
		Console.WriteLine("[share] " + caption + ": " + message + " (" + image + ")");
	}
}
