/*
 * Sets Unity's Application.targetFrameRate from an FSM integer on state entry, with 30 as the
 * value after Reset.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Application)]
	[Tooltip("Sets the target frame rate")]
	public class TargetFrameRate : FsmStateAction
	{
		[RequiredField]
		public FsmInt intValue;
		
		public override void Reset()
		{
			intValue = 30;
		}
		
		public override void OnEnter()
		{
			Application.targetFrameRate = intValue.Value;
			
			Finish();
		}
	}
}
