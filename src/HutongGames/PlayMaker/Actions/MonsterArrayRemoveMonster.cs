/*
 * Empties one cell of the shared monster grid so later lookups treat it as free; the monster's
 * GameObject itself is left untouched.
 */
using HutongGames.PlayMaker;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")] 
	[Tooltip("Remove a monster from the array.")]
	public class MonsterArrayRemoveMonster : FsmStateAction
	{
		[RequiredField]
		public FsmInt row;
		
		[RequiredField]
		public FsmInt column;


		public override void Reset()
		{
			row			= null;
			column		= null;
		}

		public override void OnEnter()
		{
			// No range check is made.
			ArrayGridMonsters.gridMonsters[row.Value, column.Value] = null;

			Finish ();
		}

		public override void OnUpdate()
		{
			
		}
	}
}
