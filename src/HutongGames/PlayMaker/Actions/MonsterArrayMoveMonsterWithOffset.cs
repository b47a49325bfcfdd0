/*
 * Moves one monster's entry in the shared grid by a row and column offset, updating only the
 * array; no FSM event is sent.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")] 
	[Tooltip("Move a particular monster.")]
	public class MonsterArrayMoveMonsterWithOffset : FsmStateAction
	{
		[RequiredField]
		public FsmInt row;
		
		[RequiredField]
		public FsmInt column;
		
		[RequiredField]
		public FsmInt rowOffset;

		[RequiredField]
		public FsmInt columnOffset;

		public override void Reset()
		{
			row		= null;
			column		= null;
			rowOffset 		= null;
			columnOffset	= null;
		}

		public override void OnEnter()
		{
			// Copy before clearing so the reference survives; both cells must be valid grid
			// indices, as nothing is range-checked.
			ArrayGridMonsters.gridMonsters[row.Value + rowOffset.Value, column.Value + columnOffset.Value] = ArrayGridMonsters.gridMonsters[row.Value, column.Value];

			ArrayGridMonsters.gridMonsters[row.Value, column.Value] = null;
			Finish ();
			
		}

		public override void OnUpdate()
		{
			
		}
	}
}
