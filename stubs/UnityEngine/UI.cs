// Stand-in for the Unity engine's UI (UnityEngine.UI): the fields of its widgets that the game's scripts read and write.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
		public Color color;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
		}
	}

	public class InputField : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
		public float maxValue = 1f;
	}
}
