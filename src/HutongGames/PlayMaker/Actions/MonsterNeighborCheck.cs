/*
 * Highlights the selected monsters next to this one: for each in-grid orthogonal neighbor whose
 * "OnClick" FSM has Selected true, it turns on the matching arrow object, then the circle, and
 * fires HasNeighbors or HasNoNeighbors.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    
	[ActionCategory("Counting Kingdom")] 
	[Tooltip("Checks monster for neighbors, turns on HL. For use on monsters.")]
	public class MonsterNeighborCheck : FsmStateAction
	{
		[RequiredField]
		public FsmInt row;
		
		[RequiredField]
		public FsmInt column;

		public FsmEvent HasNeighbors;
		
		public FsmEvent HasNoNeighbors;

		public FsmGameObject HLCircle;
		public FsmGameObject HLUp;
		public FsmGameObject HLDown;
		public FsmGameObject HLLeft;
		public FsmGameObject HLRight;
		
		/// <summary>
		/// Reused by each checkIfSelected call; holds the last neighbor FSM looked up.
		/// </summary>
		private PlayMakerFSM fsm;
		
		public override void Reset()
		{
			row			= null;
			column		= null;
			HasNeighbors 		= null;
			HasNoNeighbors	= null;
			HLCircle		= null;
			HLUp		= null;
			HLDown		= null;
			HLLeft		= null;
			HLRight		= null;
		}

		public override void OnEnter()
		{
			
			bool monsterHasNeighbor = false;

			// Guards keep indices inside 6 rows by 4 columns, since checkIfSelected indexes
			// unchecked; at row 0, column 3 only column 2 and row 1 are tested.
			if (column.Value - 1 >= 0){
				if (checkIfSelected(0, -1)){
					monsterHasNeighbor = true;
					HLUp.Value.SetActive(true);

				}
				
			}
			if (column.Value + 1 < 4){
				if (checkIfSelected(0, 1)){
					monsterHasNeighbor = true;
					HLDown.Value.SetActive(true);

				}
			}
			if (row.Value + 1 < 6){
				if (checkIfSelected(+1, 0)){
					monsterHasNeighbor = true;
					HLLeft.Value.SetActive(true);

				}
			}
			if (row.Value - 1 >= 0){
				if (checkIfSelected(-1, 0)){
					monsterHasNeighbor = true;
					HLRight.Value.SetActive(true);

				}
			}
			// Highlights are only switched on here; nothing in this action turns them off.
			if (monsterHasNeighbor){
				HLCircle.Value.SetActive(true);
				Fsm.Event(HasNeighbors);

			}else{
				Fsm.Event(HasNoNeighbors);

			}
			Finish();
		}

		public override void OnUpdate()
		{
			
		}
		public bool checkIfSelected(int rowOffset, int colOffset){
			GameObject monster = ArrayGridMonsters.gridMonsters[row.Value + rowOffset, column.Value + colOffset];
			// An empty cell counts as not selected.
			if (monster != null){
				
				fsm = ActionHelpers.GetGameObjectFsm(monster, "OnClick");
				
				FsmBool selected = fsm.FsmVariables.GetFsmBool("Selected");
				if (selected.Value){
					return true;
				}
				return false;
				
				
			}
			return false;
			
		}
	}
}
