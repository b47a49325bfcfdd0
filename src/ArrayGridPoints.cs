/*
 * Holds fixed world positions for a 6-by-4 grid of tiles, indexed [row, column] in the same shape
 * as ArrayGridMonsters.gridMonsters; GetGridTilePosition reads them.
 */
using UnityEngine;

public class ArrayGridPoints : MonoBehaviour {

	/// <summary>
	/// Each row shares one x value, and y falls as the column rises. Z steps down by 0.01 per
	/// column, so column 3 sits at z -3.03. Row 0 uses different y values from the other rows.
	/// </summary>
	public static Vector3[,] gridPoints =
	{

			{new Vector3 (1234.17f, 559.4296f, -3f), new Vector3 (1234.17f, 429.1905f, -3.01f), new Vector3 (1234.17f, 290.0463f, -3.02f), new Vector3 (1234.17f, 146.442f, -3.03f)},
			{new Vector3 (938.6096f, 566.5804f, -3f), new Vector3 (938.6096f, 431.7205f, -3.01f), new Vector3 (938.6096f, 296.6505f, -3.02f), new Vector3 (938.6096f, 161.5303f, -3.03f)},
			{new Vector3 (803.3596f, 566.5804f, -3f), new Vector3 (803.3596f, 431.7205f, -3.01f), new Vector3 (803.3596f, 296.6505f, -3.02f), new Vector3 (803.3596f, 161.5303f, -3.03f)},
			{new Vector3 (668.2496f, 566.5804f, -3f), new Vector3 (668.2496f, 431.7205f, -3.01f), new Vector3 (668.2496f, 296.6505f, -3.02f), new Vector3 (668.2496f, 161.5303f, -3.03f)},
			{new Vector3 (533.3397f, 566.5804f, -3f), new Vector3 (533.3397f, 431.7205f, -3.01f), new Vector3 (533.3397f, 296.6505f, -3.02f), new Vector3 (533.3397f, 161.5303f, -3.03f)},
			{new Vector3 (248.9031f, 566.5804f, -3f), new Vector3 (248.9031f, 431.7205f, -3.01f), new Vector3 (248.9031f, 296.6505f, -3.02f), new Vector3 (248.9031f, 161.5303f, -3.03f)}
	};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
