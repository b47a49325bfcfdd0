using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")] 
	[Tooltip("Return a monster gameobject with offset from my position.")]
	public class MonsterArrayGetMonsterWithOffset : FsmStateAction
	{
		[RequiredField]
		public FsmInt baseRow;
		
		[RequiredField]
		public FsmInt baseColumn;
		
		[RequiredField]
		public FsmInt rowOffset;

		[RequiredField]
		public FsmInt columnOffset;

		[RequiredField]
		public FsmGameObject MonsterVariable;
		public override void Reset()
		{
			baseRow			= null;
			baseColumn		= null;
			rowOffset 		= null;
			columnOffset	= null;
			MonsterVariable	= null;
		}


		public override void OnEnter()
		{
			// The grid is 6 rows by 4 columns. For example, row 5 with offset +1 gives row 6,
			// which is off the grid, so MonsterVariable is cleared.
			int row = baseRow.Value + rowOffset.Value;
			int col = baseColumn.Value + columnOffset.Value;
			// Check range
			if (row > -1 && row < 6 && col > -1 && col < 4)
			{
				this.MonsterVariable.Value = ArrayGridMonsters.gridMonsters[row,col];
			}
			else
			{
				this.MonsterVariable.Value = null;
			}
			
			Finish ();

		}

		public override void OnUpdate()
		{
			
		}
	}
}
