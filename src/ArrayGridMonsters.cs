using UnityEngine;

public class ArrayGridMonsters : MonoBehaviour {

	/// <summary>
	/// Indexed [row, column], six rows by four columns. Every action reads and writes this one
	/// table, and a tile with no monster holds null.
	/// </summary>
	public static GameObject[,] gridMonsters = new GameObject[6,4];

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void PrintArrayGridMonsters(){
		for (int row = 0; row < 6; row++){
			print ("Row " + row);
			for(int Column = 0; Column < 4; Column++){
				print (gridMonsters[row, Column]);
			}		
		}
	}
}
