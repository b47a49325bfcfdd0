/*
 * Reads rows 1 through 4 of the given column in ArrayGridMonsters.gridMonsters into four FSM
 * variables, A through D, and finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")]
	[Tooltip("Checks for and returns all monsters in a column.")]
	public class MonsterNeighborGetCol : FsmStateAction
	{
		[RequiredField]
		[ActionSection("Setup")]
		public FsmInt column;

		[ActionSection("Variables")]
		public FsmGameObject NBColA;
		public FsmGameObject NBColB;
		public FsmGameObject NBColC;
		public FsmGameObject NBColD;

		
		private PlayMakerFSM fsm;
		
		public override void Reset()
		{
			column = null;

			NBColA = null;
			NBColB = null;
			NBColC = null;
			NBColD = null;
		}
		
		public override void OnEnter()
		{

				// Row 0 is never read, and each variable takes whatever the cell holds, null
				// included, with no check on the column index.
				NBColA.Value = ArrayGridMonsters.gridMonsters[1, column.Value];
				NBColB.Value = ArrayGridMonsters.gridMonsters[2, column.Value];
				NBColC.Value = ArrayGridMonsters.gridMonsters[3, column.Value];
				NBColD.Value = ArrayGridMonsters.gridMonsters[4, column.Value];

			Finish();
	
		}
		
		public override void OnUpdate()
		{

		}
	}
}
