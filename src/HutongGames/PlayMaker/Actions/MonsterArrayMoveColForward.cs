/*
 * Shifts the run of monsters starting at row 0 of one column up a row and signals each moved
 * monster's FSM.
 */
using UnityEngine;

using HutongGames.PlayMaker;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")] 
	[Tooltip("Move monsters in a column forward.")]
	public class MonsterArrayMoveColForward : FsmStateAction
	{
		[RequiredField]
		public FsmInt column;

		public override void Reset()
		{
			column = null;
		}

		public override void OnEnter()
		{
			// Stays 0 if the column is full or row 0 is empty, so nothing moves.
			int topmost = 0;
			for(int i = 0; i < 6; i++){
				bool hasMonster = ArrayGridMonsters.gridMonsters[i,column.Value];
				
				if (!hasMonster){
					topmost = i;
					break;
				}
			}
			// Highest row first keeps each target free: rows 0-2 full, row 3 empty moves 2 to 3, 1
			// to 2, 0 to 1.
			for(int i = topmost; i > 0; i--){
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
