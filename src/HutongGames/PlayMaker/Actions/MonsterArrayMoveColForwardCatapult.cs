/*
 * Shifts the first run of monsters in one column up a row, wherever that run starts, and signals
 * each moved monster's FSM.
 */
using UnityEngine;

using HutongGames.PlayMaker;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")] 
	[Tooltip("Move monsters in a column forward with catapult.")]
	public class MonsterArrayMoveColForwardCatapult : FsmStateAction
	{
		[RequiredField]
		public FsmInt column;

		public override void Reset()
		{
			column = null;
		}

		public override void OnEnter()
		{
			int topmost = 0;
			// Index of the first occupied row, not an empty one; 0 when the column is empty.
			int emptySpace = 0;
			for(int i = 0; i < 6; i++){
				bool hasMonster = ArrayGridMonsters.gridMonsters[i,column.Value];
				
				if (hasMonster){
					emptySpace = i;
					break;
				}
			}

			for(int i = emptySpace; i < 6; i++){
				bool hasMonster = ArrayGridMonsters.gridMonsters[i,column.Value];

				if (!hasMonster){
					topmost = i;
					break;
				}
			}


			// With rows 2-3 full and row 4 empty, rows 3 then 2 move up; a run ending at row 5
			// leaves topmost 0, so nothing moves.
			for(int i = topmost; i > emptySpace; i--){
				MoveMonsterForward(i-1);
			}

			Finish();
		}

		public override void OnUpdate()
		{
			
		}
		
		private void MoveMonsterForward(int row){
			
			ArrayGridMonsters.gridMonsters[row+1, column.Value] = ArrayGridMonsters.gridMonsters[row,column.Value];
			ArrayGridMonsters.gridMonsters[row, column.Value] = null;
			PlayMakerFSM fsm = ArrayGridMonsters.gridMonsters[row+1, column.Value].GetComponent<PlayMakerFSM>();
			fsm.Fsm.Event("Monster_MoveForwardNow");
		}
	}
}
