/*
 * Logs the shared monster grid through ArrayGridMonsters and finishes in the same frame; it has no
 * fields to reset.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Counting Kingdom")] 
	[Tooltip("Print the array of monsters to the console.")]
	public class MonsterArrayPrint : FsmStateAction
	{
		
		public override void Reset()
		{
		}


		public override void OnEnter()
		{
			ArrayGridMonsters.PrintArrayGridMonsters();
			Finish ();

		}

		public override void OnUpdate()
		{
			
		}
	}
}
