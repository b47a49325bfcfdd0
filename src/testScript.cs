using UnityEngine;

public class testScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Logs the point at the first row and column once when the object starts.
		print (ArrayGridPoints.gridPoints[0,0]);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
