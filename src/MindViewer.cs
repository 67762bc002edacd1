/*
 * A placeholder behaviour: Start and Update are empty, so it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MindViewer : MonoBehaviour
{

	void Start () 
	{
	
	}
	
	void Update () 
	{
		
	}
}
