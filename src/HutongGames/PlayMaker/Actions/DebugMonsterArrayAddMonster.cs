/*
 * PlayMaker action that, on entering its state, stores a game object in
 * ArrayGridMonsters.gridMonsters at a chosen row and column, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("Counting Kingdom")]
		[Tooltip("Adds a new monster prefab to the Monster Array at row 0.")]
		public class DebugMonsterArrayAddMonster : FsmStateAction
		{

				[RequiredField]
				public FsmInt column;

				[RequiredField]
				public FsmInt row;


				[RequiredField]
				[UIHint (UIHint.Variable)]
				public FsmGameObject monsterGameObject;
	   
				public override void Reset ()
				{
						column = null;
						row = null;
						monsterGameObject = null;
				}



				// Code that runs on entering the state.
				public override void OnEnter ()
				{

						// Any entry already in that cell is overwritten. Row must be 0-5 and
						// column 0-3, or the array index throws.
						ArrayGridMonsters.gridMonsters [row.Value, column.Value] = monsterGameObject.Value;

						Finish ();
				}

				// Code that runs every frame.
				public override void OnUpdate ()
				{

				}
		}
}
