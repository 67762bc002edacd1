// Stand-in for Google Play Games sign-in and achievements: authenticate signs in as a player with a Google account on the device would; keeps the achievement ids it was given.
using System;
using System.Collections.Generic;

[Serializable]
public class GooglePlayGames
{
	public bool authenticated;
	public List<string> unlocked = new List<string>();

	public void authenticate()
	{
		authenticated = true;
	}

	public void unlockAchivement(string id)
	{
		if (!unlocked.Contains(id)) unlocked.Add(id);
	}
}
