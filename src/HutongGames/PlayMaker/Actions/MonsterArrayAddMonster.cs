/*
 * PlayMaker action that, on entering its state, places a game object in row 0 of
 * ArrayGridMonsters.gridMonsters at the chosen column, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("Counting Kingdom")]
		[Tooltip("Adds a new monster prefab to the Monster Array at row 0.")]
		public class MonsterArrayAddMonster : FsmStateAction
		{

				[RequiredField]
				public FsmInt column;

				[RequiredField]
				[UIHint (UIHint.Variable)]
				public FsmGameObject monsterGameObject;
	   
				public override void Reset ()
				{
						column = null;
						monsterGameObject = null;
				}



				// Code that runs on entering the state.
				public override void OnEnter ()
				{

						// The row is fixed at 0, so only the column (0-3) is chosen. Any monster
						// already in that cell is replaced.
						ArrayGridMonsters.gridMonsters [0, column.Value] = monsterGameObject.Value;

						Finish ();
				}

				// Code that runs every frame.
				public override void OnUpdate ()
				{

				}
		}
}
