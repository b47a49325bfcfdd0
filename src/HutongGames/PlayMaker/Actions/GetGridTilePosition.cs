/*
 * PlayMaker action that, on entering its state, copies the tile position for a row and column from
 * ArrayGridPoints.gridPoints into a Vector3 variable, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("Counting Kingdom")]
		[Tooltip("Adds a value to an Integer Variable.")]
		public class GetGridTilePosition : FsmStateAction
		{

				[RequiredField]
				public FsmInt Row;

				[RequiredField]
				public FsmInt Column;

				[RequiredField]
				[UIHint(UIHint.Variable)]
				public FsmVector3 StoreVec3;
	   
				public override void Reset ()
				{
						Row = null;
						Column = null;
				}

				// Code that runs on entering the state.

				public override void OnEnter ()
				{
						// Row must be 0-5 and Column 0-3. For example, Row 2, Column 1 yields
						// (803.3596, 431.7205, -3.01).
						StoreVec3.Value = ArrayGridPoints.gridPoints [Row.Value, Column.Value];

						Finish ();
				}

				// Code that runs every frame.
				public override void OnUpdate ()
				{

				}
		}
}
