/// <summary>
/// Serializable record with one award type string, empty until set.
/// </summary>
[System.Serializable]
public class promotionalModel
{
	public string awardType = string.Empty;
}
