/*
 * Copies the four grid neighbors of the cell at (row, column) from ArrayGridMonsters.gridMonsters
 * into FSM variables, and writes null for any direction whose index falls outside the tested
 * range. Each direction's bounds are checked before getNeighbor reads the array, and the action
 * finishes inside OnEnter.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")]
	[Tooltip("Checks for and returns neighbors UDLR.")]
	public class MonsterNeighborGet : FsmStateAction
	{
		[RequiredField]
		[ActionSection("Setup")]
		public FsmInt row;
		[RequiredField]
		public FsmInt column;

		[ActionSection("Variables")]
		public FsmGameObject NeighborUp;
		public FsmGameObject NeighborDown;
		public FsmGameObject NeighborLeft;
		public FsmGameObject NeighborRight;
		
		private PlayMakerFSM fsm;
		
		public override void Reset()
		{
			row = null;
			column = null;

			NeighborUp = null;
			NeighborDown = null;
			NeighborLeft = null;
			NeighborRight = null;
		}
		
		public override void OnEnter()
		{
			// For all the neighbors possible, fill them in.
			if (column.Value - 1 > -1) {
				NeighborUp.Value = getNeighbor(0, -1);
			} else {
				NeighborUp.Value = null;
			}
			if (column.Value + 1 < 4) {
				NeighborDown.Value = getNeighbor(0, 1);
			} else {
				NeighborDown.Value = null;
			}
			// Rows 0 through 4 pass this test, so at row 5 the left neighbor is set to null.
			if (row.Value + 1 < 6) {
				NeighborLeft.Value = getNeighbor(1, 0);
			} else {
				NeighborLeft.Value = null;
			}
			if (row.Value - 1 > -1) {
				NeighborRight.Value = getNeighbor(-1, 0);
			} else {
				NeighborRight.Value = null;
			}

			Finish();
	
		}
		
		public override void OnUpdate()
		{

		}

		public GameObject getNeighbor(int rowOffset, int colOffset)
		{
			// Offsets are added to row and column with no bounds check of their own, so callers
			// must test the range first.
			return ArrayGridMonsters.gridMonsters[row.Value + rowOffset, column.Value + colOffset];
		}
	}
}
