using UnityEngine;

public class testScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector3 temp;
		temp = new Vector3();
		// Logs the point at the first row and column once when the object starts.
		temp = ArrayGridPoints.gridPoints[0,0];
		
		print (temp);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
