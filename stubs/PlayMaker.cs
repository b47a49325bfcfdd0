// Stand-in for the PlayMaker plug-in, the host's state machines that run these actions: no
// registry serves it, so this holds only the members that the actions call, plus a plain way
// for the start and the tests to declare an FSM's bool variables and read the events sent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory { Application }

	public enum UIHint { Variable }

	// Editor hints: inert here.
	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category) { }
		public ActionCategoryAttribute(ActionCategory category) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { }
	}

	public class RequiredFieldAttribute : Attribute { }

	public class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint) { }
	}

	public class ActionSectionAttribute : Attribute
	{
		public ActionSectionAttribute(string section) { }
	}

	public class FsmInt
	{
		public int Value;

		public static implicit operator FsmInt(int value) => new FsmInt { Value = value };
	}

	public class FsmBool
	{
		public bool Value;
	}

	public class FsmGameObject
	{
		public GameObject Value;
	}

	public class FsmVector3
	{
		public Vector3 Value;
	}

	public class FsmEvent
	{
		public string Name;

		public FsmEvent(string name)
		{
			Name = name;
		}
	}

	public class Fsm
	{
		// The events sent, in order: the last one is the route by which the state left.
		public readonly List<string> EventsSent = new List<string>();

		public void Event(FsmEvent fsmEvent) => Event(fsmEvent?.Name);

		public void Event(string fsmEventName) => EventsSent.Add(fsmEventName);
	}

	public class FsmVariables
	{
		public readonly Dictionary<string, FsmBool> BoolVariables = new Dictionary<string, FsmBool>();

		public FsmBool GetFsmBool(string name) => BoolVariables.GetValueOrDefault(name);
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; set; }

		public bool Finished { get; private set; }

		public virtual void Reset() { }

		public virtual void OnEnter() { }

		public virtual void OnUpdate() { }

		public void Finish() => Finished = true;
	}

	public class PlayMakerFSM : MonoBehaviour
	{
		public string FsmName;
		public readonly Fsm Fsm = new Fsm();
		public readonly FsmVariables FsmVariables = new FsmVariables();
	}

	public static class ActionHelpers
	{
		public static PlayMakerFSM GetGameObjectFsm(GameObject go, string fsmName) =>
			go.components.OfType<PlayMakerFSM>().FirstOrDefault(fsm => fsm.FsmName == fsmName);
	}
}
