// Stand-in for Google Play Games sign-in and achievements: not signed in until authenticated is set; keeps the achievement ids it was given.
using System;
using System.Collections.Generic;

[Serializable]
public class GooglePlayGames
{
	public bool authenticated;
	public List<string> unlocked = new List<string>();

	public void unlockAchivement(string id)
	{
		if (!unlocked.Contains(id)) unlocked.Add(id);
	}
}
