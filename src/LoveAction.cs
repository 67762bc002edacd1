/*
 * Data-only component: an action's index and price, plus the Text that labels it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoveAction : MonoBehaviour
{
	public int action_index;
	public int action_price;
	public Text action_text;
}
