/*
 * Turns on the highlight objects for each empty neighboring cell of the monster at (row, column)
 * in the shared ArrayGridMonsters.gridMonsters grid, then reports through an FSM event whether any
 * was found. OnEnter tests each direction's bounds before calling checkIfOccupied, so the array is
 * read only for cells in range. It sends one event and finishes in the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")]
	[Tooltip("For use on the Monster Mover.")]
	public class MonsterNeighborCheckOccupied : FsmStateAction
	{
		[RequiredField]
		public FsmInt row;
		[RequiredField]
		public FsmInt column;
		public FsmEvent HasOpenSpace;
		public FsmEvent HasNoOpenSpace;

		public FsmGameObject HLUp;
		public FsmGameObject HLDown;
		public FsmGameObject HLLeft;
		public FsmGameObject HLRight;

		private PlayMakerFSM fsm;

		public override void Reset()
		{
			row = null;
			column = null;
			HasOpenSpace = null;
			HasNoOpenSpace = null;

			HLUp = null;
			HLDown = null;
			HLLeft = null;
			HLRight = null;
		}

		public override void OnEnter()
		{
			// Set when at least one highlight is turned on, and decides which event is sent.
			bool setOpenEvent = false;
			// Turn on all the highlights that it can enter.
			if (column.Value - 1 > -1 
				&& !checkIfOccupied(0, -1)) {
				HLUp.Value.SetActive(true);
				setOpenEvent = true;
			}
			if (column.Value + 1 < 4  
				&& !checkIfOccupied(0, 1))
			{
				HLDown.Value.SetActive(true);
				setOpenEvent = true;
			}
			if (row.Value + 1 < 5 
				&& !checkIfOccupied(1, 0))
			{
				HLLeft.Value.SetActive(true);
				setOpenEvent = true;
			}
			// Row must stay above zero here, so at row 1 the right neighbor is never checked
			// because 1 - 1 = 0 fails the test.
			if (row.Value - 1 > 0 
				&& !checkIfOccupied(-1, 0))
			{
				HLRight.Value.SetActive(true);
				setOpenEvent = true;
			}
			if (setOpenEvent) {
				Fsm.Event(HasOpenSpace);
			} else {
				Fsm.Event(HasNoOpenSpace);
			}
			Finish();
		}

		public override void OnUpdate()
		{

		}

		public bool checkIfOccupied(int rowOffset, int colOffset)
		{
			// The grid is indexed [row, column], and a null cell counts as empty.
			GameObject investigateGoal = ArrayGridMonsters.gridMonsters[row.Value + rowOffset, column.Value + colOffset];
			if (investigateGoal == null) {

				return false;
			} 
			else 
			{
				return true;
			}
		}
	}
}
