// Stand-in for the Android share sheet plug-in: prints what would be shared.
using UnityEngine;

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern) =>
		Debug.Log("[Share] " + caption + ": " + message + (texture == null ? " (no image)" : " (image " + texture.width + "x" + texture.height + ")"));
}
