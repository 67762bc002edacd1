using UnityEngine;

// ReSharper disable once CheckNamespace
public class Buyed : MonoBehaviour {
    /// <summary>
    /// Both callbacks are empty, so this component does nothing at runtime.
    /// </summary>
    void Start () {
        
    }
	
    // Update is called once per frame
    void Update () {
		
    }
}
