/*
 * At start, authenticates through gplay; also holds the language code.
 */
using UnityEngine;

public class GlobalGameState : MonoBehaviour
{
	public string current_lang = "en";
	public GooglePlayGames gplay;

	void Start()
	{
		gplay.authenticate();
	}
}
