// Stand-ins for the sign-in and sharing plug-ins: Facebook (Authorize binds at once) and
// MultiShare (remembers each share and the platforms selected for it); both print what they do.
// Nothing leaves the machine.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Facebook
{
	public static Facebook instance = new Facebook();
	public bool IsBinded;
	public void Authorize() { IsBinded = true; Console.WriteLine("Facebook: signed in"); }
}

public class SharePlatform { public bool IsSelected; }

public class MultiShare : MonoBehaviour
{
	public List<SharePlatform> platforms = new List<SharePlatform>();
	public readonly List<int> shares = new List<int>();

	// Each share is remembered as the number of platforms selected for it.
	public void Share()
	{
		shares.Add(platforms.FindAll(p => p.IsSelected).Count);
		Console.WriteLine("Shared to " + shares[shares.Count - 1] + " platform(s)");
	}
}
