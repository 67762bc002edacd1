/// <summary>
/// Serializable record of a completion flag and a message, empty by default.
/// </summary>
[System.Serializable]
public class requestBaseModel
{
	public bool complete;
	public string message = string.Empty;
}
