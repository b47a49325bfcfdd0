// The start: plays the host's part of a scene, with its objects and the states that enter the
// actions, for one short turn on the board, and prints what each action gives back.
using System;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

// AddComponent runs the new component's Start at once through reflection, so testScript's start-up
// output is printed before anything else.
new GameObject("Main").AddComponent<testScript>();

// Six monsters named Monster0 to Monster5, each carrying the "OnClick" FSM and "Selected" bool
// that Monster sets up.
GameObject[] monsters = Enumerable.Range(0, 6).Select(i => Monster("Monster" + i)).ToArray();
// The four direction highlights start inactive and are shared by both neighbour checks below.
FsmGameObject up = Highlight("HLUp"), down = Highlight("HLDown"), left = Highlight("HLLeft"), right = Highlight("HLRight");

// The line printed next shows what this one action wrote to Application.targetFrameRate.
Enter("TargetFrameRate", new TargetFrameRate { intValue = 60 });
Console.WriteLine("  targetFrameRate = " + Application.targetFrameRate);

// This action takes only a column; the tests expect it to fill row 0, so Monster0 goes to 0,0.
Enter("MonsterArrayAddMonster", new MonsterArrayAddMonster { column = 0, monsterGameObject = Value(monsters[0]) });
// The row-and-column variant places Monster1 to Monster5 at 1,0, 1,1, 2,1, 0,2 and 3,3, the layout
// the later steps move and read.
Enter("DebugMonsterArrayAddMonster", new DebugMonsterArrayAddMonster { row = 1, column = 0, monsterGameObject = Value(monsters[1]) });
Enter("DebugMonsterArrayAddMonster", new DebugMonsterArrayAddMonster { row = 1, column = 1, monsterGameObject = Value(monsters[2]) });
Enter("DebugMonsterArrayAddMonster", new DebugMonsterArrayAddMonster { row = 2, column = 1, monsterGameObject = Value(monsters[3]) });
Enter("DebugMonsterArrayAddMonster", new DebugMonsterArrayAddMonster { row = 0, column = 2, monsterGameObject = Value(monsters[4]) });
Enter("DebugMonsterArrayAddMonster", new DebugMonsterArrayAddMonster { row = 3, column = 3, monsterGameObject = Value(monsters[5]) });

Enter("MonsterArrayMoveColForward column 0", new MonsterArrayMoveColForward { column = 0 });
Enter("MonsterArrayMoveColForwardCatapult column 1", new MonsterArrayMoveColForwardCatapult { column = 1 });
// Events sent to a monster are recorded on its own PlayMakerFSM, so this lists which monsters the
// two column moves told to move.
Console.WriteLine("  told Monster_MoveForwardNow: " + string.Join(", ", monsters.Where(m => m.GetComponent<PlayMakerFSM>().Fsm.EventsSent.Contains("Monster_MoveForwardNow"))));

// Offset -1,0 from 3,3 targets tile 2,3.
Enter("MonsterArrayMoveMonsterWithOffset 3,3 by -1,0", new MonsterArrayMoveMonsterWithOffset { row = 3, column = 3, rowOffset = -1, columnOffset = 0 });

// MonsterVariable must already exist, since the result is read back from its Value; base 1,1 plus
// offset 1,-1 names tile 2,0.
MonsterArrayGetMonsterWithOffset get = new MonsterArrayGetMonsterWithOffset { baseRow = 1, baseColumn = 1, rowOffset = 1, columnOffset = -1, MonsterVariable = new FsmGameObject() };
Enter("MonsterArrayGetMonsterWithOffset 1,1 by 1,-1", get);
Console.WriteLine("  MonsterVariable = " + Name(get.MonsterVariable.Value));

// Each of the four outputs is allocated beforehand for the same reason.
MonsterNeighborGet neighbors = new MonsterNeighborGet { row = 2, column = 1, NeighborUp = new FsmGameObject(), NeighborDown = new FsmGameObject(), NeighborLeft = new FsmGameObject(), NeighborRight = new FsmGameObject() };
Enter("MonsterNeighborGet 2,1", neighbors);
Console.WriteLine($"  up = {Name(neighbors.NeighborUp.Value)}, down = {Name(neighbors.NeighborDown.Value)}, left = {Name(neighbors.NeighborLeft.Value)}, right = {Name(neighbors.NeighborRight.Value)}");

MonsterNeighborGetCol col = new MonsterNeighborGetCol { column = 1, NBColA = new FsmGameObject(), NBColB = new FsmGameObject(), NBColC = new FsmGameObject(), NBColD = new FsmGameObject() };
Enter("MonsterNeighborGetCol 1", col);
// NBColA to NBColD hold rows 1 to 4 of the column; rows 0 and 5 are not reported.
Console.WriteLine($"  rows 1-4 = {Name(col.NBColA.Value)}, {Name(col.NBColB.Value)}, {Name(col.NBColC.Value)}, {Name(col.NBColD.Value)}");

// Marks the monster now at 2,0 as selected through its "OnClick" FSM, so the check below has a
// selected neighbour at 2,1.
ArrayGridMonsters.gridMonsters[2, 0].GetComponent<PlayMakerFSM>().FsmVariables.GetFsmBool("Selected").Value = true;
FsmGameObject circle = Highlight("HLCircle");
Enter("MonsterNeighborCheck 2,1 with the monster at 2,0 selected", new MonsterNeighborCheck { row = 2, column = 1, HasNeighbors = new FsmEvent("HasNeighbors"), HasNoNeighbors = new FsmEvent("HasNoNeighbors"), HLCircle = circle, HLUp = up, HLDown = down, HLLeft = left, HLRight = right });
PrintLit(circle, up, down, left, right);

// All five highlights are switched off again so the next check shows only what it lit itself.
foreach (FsmGameObject highlight in new[] { circle, up, down, left, right }) highlight.Value.SetActive(false);
Enter("MonsterNeighborCheckOccupied 2,1", new MonsterNeighborCheckOccupied { row = 2, column = 1, HasOpenSpace = new FsmEvent("HasOpenSpace"), HasNoOpenSpace = new FsmEvent("HasNoOpenSpace"), HLUp = up, HLDown = down, HLLeft = left, HLRight = right });
PrintLit(up, down, left, right);

GetGridTilePosition position = new GetGridTilePosition { Row = 2, Column = 1, StoreVec3 = new FsmVector3() };
Enter("GetGridTilePosition 2,1", position);
Console.WriteLine("  StoreVec3 = " + position.StoreVec3.Value);

// Clearing 0,2 before the final print makes that tile show as Null.
Enter("MonsterArrayRemoveMonster 0,2", new MonsterArrayRemoveMonster { row = 0, column = 2 });
Enter("MonsterArrayPrint", new MonsterArrayPrint());

// A monster of the scene: an "OnClick" FSM holding a bool "Selected", as the neighbour checks expect.
static GameObject Monster(string name)
{
	GameObject monster = new GameObject(name);
	PlayMakerFSM fsm = monster.AddComponent<PlayMakerFSM>();
	// GetGameObjectFsm finds an FSM by this exact name.
	fsm.FsmName = "OnClick";
	fsm.FsmVariables.BoolVariables["Selected"] = new FsmBool();
	return monster;
}

static FsmGameObject Highlight(string name)
{
	FsmGameObject highlight = Value(new GameObject(name));
	// Starting inactive lets activeSelf show later whether an action lit it.
	highlight.Value.SetActive(false);
	return highlight;
}

// The implicit bool conversion is false for null, so an empty tile prints as "Null".
static string Name(GameObject gameObject) => gameObject ? gameObject.name : "Null";

static FsmGameObject Value(GameObject gameObject) => new FsmGameObject { Value = gameObject };

// As a PlayMaker state enters an action: fields set, Fsm set, OnEnter called; then the events it sent.
static void Enter(string title, FsmStateAction action)
{
	Console.WriteLine(title);
	// A fresh Fsm per call keeps EventsSent to this action's own events.
	action.Fsm = new Fsm();
	action.OnEnter();
	if (action.Fsm.EventsSent.Count > 0) Console.WriteLine("  event sent: " + string.Join(", ", action.Fsm.EventsSent));
}

// Object.ToString returns the name, so the active highlights are listed by name.
static void PrintLit(params FsmGameObject[] highlights) =>
	Console.WriteLine("  lit: " + string.Join(", ", highlights.Where(hl => hl.Value.activeSelf).Select(hl => hl.Value)));
