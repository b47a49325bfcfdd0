/*
 * Checks the grid actions against the static ArrayGridMonsters.gridMonsters, sized 6 rows by 4
 * columns. Tests place monsters straight into the grid, enter one action as a PlayMaker state
 * would, then assert on the grid, on events recorded by the action's Fsm or by each monster's own
 * FSM, and on which highlight objects became active. The constructor replaces the grid before
 * every test, so no placement carries over. Printed captures console output for the print and
 * Start checks, and the helpers at the end build highlights and fully set neighbour-check actions.
 */
using System;
using System.IO;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

// The grid is static: xunit runs the tests of one class one at a time, each on a new instance,
// and each starts from an empty grid.
public class GridTests
{
	/// <summary>
	/// An alias for the static field, read each time, so it always sees the array the constructor
	/// just installed.
	/// </summary>
	static GameObject[,] Grid => ArrayGridMonsters.gridMonsters;

	public GridTests()
	{
		// Rows 0 to 5 and columns 0 to 3; IndexOffTheGridThrows relies on row 6, column 4 and row
		// -1 falling outside this array.
		ArrayGridMonsters.gridMonsters = new GameObject[6, 4];
	}

	// A monster as the neighbour checks expect it: an "OnClick" FSM holding a bool "Selected".
	static GameObject Monster(string name, bool selected = false)
	{
		GameObject monster = new GameObject(name);
		PlayMakerFSM fsm = monster.AddComponent<PlayMakerFSM>();
		fsm.FsmName = "OnClick";
		// Selected defaults to false, so only monsters placed with selected: true count for the
		// neighbour check.
		fsm.FsmVariables.BoolVariables["Selected"] = new FsmBool { Value = selected };
		return monster;
	}

	/// <summary>
	/// The assignment's value is the new monster, so callers keep it; the name joins row and column
	/// digits, so Place(5, 3) is "M53", the text the print test expects.
	/// </summary>
	static GameObject Place(int row, int column, bool selected = false) =>
		Grid[row, column] = Monster("M" + row + column, selected);

	// As a PlayMaker state enters an action: fields already set, Fsm set, OnEnter called.
	static Fsm Enter(FsmStateAction action)
	{
		// A fresh Fsm per entry keeps EventsSent to this action's own events, even when a test
		// enters the same action twice.
		action.Fsm = new Fsm();
		action.OnEnter();
		// Finished turns true only through Finish, so any action that returns from OnEnter without
		// calling it fails here.
		Assert.True(action.Finished);
		return action.Fsm;
	}

	static string Printed(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally puts the real console back even when run throws, so later tests still write
		// to it.
		try { run(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Events a monster was told about land on its own PlayMakerFSM's Fsm, not on the Fsm that
	/// Enter gives the action.
	/// </summary>
	static string[] Events(GameObject monster) => monster.GetComponent<PlayMakerFSM>().Fsm.EventsSent.ToArray();

	[Fact]
	public void PrintShowsEachRowAndItsFourTiles()
	{
		Place(0, 1);
		Place(5, 3);
		string printed = Printed(() => Enter(new MonsterArrayPrint()));
		// Each row prints a "Row n" line and then its four tiles in column order, with an empty
		// tile shown as Null; M01 is column 1 of row 0.
		string expected = "Row 0\nNull\nM01\nNull\nNull\n";
		for (int row = 1; row < 5; row++) expected += "Row " + row + "\nNull\nNull\nNull\nNull\n";
		expected += "Row 5\nNull\nNull\nNull\nM53\n";
		// Normalising line endings lets the comparison hold whichever newline Console.WriteLine
		// uses.
		Assert.Equal(expected, printed.Replace("\r\n", "\n"));
	}

	[Fact]
	public void GetGridTilePositionStoresTheTilePoint()
	{
		GetGridTilePosition action = new GetGridTilePosition { Row = 2, Column = 3, StoreVec3 = new FsmVector3() };
		Enter(action);
		Assert.Equal(ArrayGridPoints.gridPoints[2, 3], action.StoreVec3.Value);
	}

	[Fact]
	public void TestScriptLogsTheFirstTileWhenItStarts()
	{
		string printed = Printed(() => new GameObject("Main").AddComponent<testScript>());
		// Vector3.ToString formats with the invariant culture, so the decimal point does not
		// depend on the machine's locale; Trim drops the trailing newline.
		Assert.Equal("(1234.17, 559.4296, -3)", printed.Trim());
	}

	[Fact]
	public void AddMonsterPutsItAtRowZero()
	{
		GameObject monster = Monster("A");
		// Only a column is given; the test expects row 0 to be used.
		Enter(new MonsterArrayAddMonster { column = 2, monsterGameObject = new FsmGameObject { Value = monster } });
		Assert.Same(monster, Grid[0, 2]);
	}

	[Fact]
	public void DebugAddMonsterPutsItAtRowAndColumn()
	{
		GameObject monster = Monster("A");
		Enter(new DebugMonsterArrayAddMonster { row = 4, column = 1, monsterGameObject = new FsmGameObject { Value = monster } });
		Assert.Same(monster, Grid[4, 1]);
	}

	[Fact]
	public void GetMonsterWithOffsetReturnsTheMonsterThere()
	{
		GameObject monster = Place(3, 2);
		// Base 2,3 plus offset 1,-1 is tile 3,2, where the monster was placed.
		MonsterArrayGetMonsterWithOffset action = new MonsterArrayGetMonsterWithOffset
			{ baseRow = 2, baseColumn = 3, rowOffset = 1, columnOffset = -1, MonsterVariable = new FsmGameObject() };
		Enter(action);
		Assert.Same(monster, action.MonsterVariable.Value);
	}

	[Fact]
	public void MoveColForwardMovesTheMonstersBeforeTheFirstGap()
	{
		// Column 1 holds a at row 0, b at row 1, a gap at row 2 and c at row 3; a and b are
		// expected to shift to rows 1 and 2, closing the gap, while c stays put and receives no
		// event.
		GameObject a = Place(0, 1), b = Place(1, 1), c = Place(3, 1);
		Enter(new MonsterArrayMoveColForward { column = 1 });
		Assert.Equal(new GameObject[] { null, a, b, c, null, null }, Column(1));
		Assert.Equal(new[] { "Monster_MoveForwardNow" }, Events(a));
		Assert.Equal(new[] { "Monster_MoveForwardNow" }, Events(b));
		Assert.Empty(Events(c));
	}

	[Fact]
	public void MoveColForwardCatapultMovesTheFirstBlock()
	{
		// a and b at rows 1 and 2 are expected to move together two rows to 2 and 3, and a, the
		// first of the block, gets the event.
		GameObject a = Place(1, 0), b = Place(2, 0);
		Enter(new MonsterArrayMoveColForwardCatapult { column = 0 });
		Assert.Equal(new GameObject[] { null, null, a, b, null, null }, Column(0));
		Assert.Equal(new[] { "Monster_MoveForwardNow" }, Events(a));
	}

	[Fact]
	public void MoveMonsterWithOffsetMovesItAndClearsTheOldTile()
	{
		GameObject monster = Place(2, 2);
		// 2,2 plus offset 1,-2 is 3,0.
		Enter(new MonsterArrayMoveMonsterWithOffset { row = 2, column = 2, rowOffset = 1, columnOffset = -2 });
		Assert.Same(monster, Grid[3, 0]);
		Assert.Null(Grid[2, 2]);
	}

	[Fact]
	public void RemoveMonsterClearsTheTile()
	{
		Place(5, 3);
		Enter(new MonsterArrayRemoveMonster { row = 5, column = 3 });
		Assert.Null(Grid[5, 3]);
	}

	[Fact]
	public void NeighborCheckLightsEachSelectedNeighbor()
	{
		// At 2,1 up is 2,0, down 2,2, left 3,1 and right 1,1; selected monsters at up and left are
		// expected to light the circle, up and left.
		Place(2, 0, selected: true);
		Place(3, 1, selected: true);
		MonsterNeighborCheck action = NeighborCheck(2, 1);
		Assert.Equal(new[] { "HasNeighbors" }, Enter(action).EventsSent);
		Assert.Equal(new[] { true, true, false, true, false }, Lit(action.HLCircle, action.HLUp, action.HLDown, action.HLLeft, action.HLRight));
	}

	[Fact]
	public void NeighborCheckOccupiedLightsEachFreeNeighbor()
	{
		// The same layout unselected: up and left are occupied, so the free down and right tiles
		// are the ones expected to light.
		Place(2, 0);
		Place(3, 1);
		MonsterNeighborCheckOccupied action = OccupiedCheck(2);
		Assert.Equal(new[] { "HasOpenSpace" }, Enter(action).EventsSent);
		Assert.Equal(new[] { false, true, false, true }, Lit(action.HLUp, action.HLDown, action.HLLeft, action.HLRight));
	}

	[Fact]
	public void NeighborGetFillsTheFourNeighbors()
	{
		// Up and down sit in the same row at columns 0 and 2; left and right sit in the same
		// column at rows 3 and 1.
		GameObject up = Place(2, 0), down = Place(2, 2), left = Place(3, 1), right = Place(1, 1);
		MonsterNeighborGet action = new MonsterNeighborGet
		{
			row = 2, column = 1,
			NeighborUp = new FsmGameObject(), NeighborDown = new FsmGameObject(), NeighborLeft = new FsmGameObject(), NeighborRight = new FsmGameObject(),
		};
		Enter(action);
		Assert.Equal(new[] { up, down, left, right },
			new[] { action.NeighborUp.Value, action.NeighborDown.Value, action.NeighborLeft.Value, action.NeighborRight.Value });
	}

	[Fact]
	public void NeighborGetColReturnsRowsOneToFour()
	{
		// All six rows of column 3 are filled, so the expected rows 1 to 4 are told apart from
		// rows 0 and 5.
		GameObject[] placed = { Place(0, 3), Place(1, 3), Place(2, 3), Place(3, 3), Place(4, 3), Place(5, 3) };
		MonsterNeighborGetCol action = new MonsterNeighborGetCol
			{ column = 3, NBColA = new FsmGameObject(), NBColB = new FsmGameObject(), NBColC = new FsmGameObject(), NBColD = new FsmGameObject() };
		Enter(action);
		Assert.Equal(new[] { placed[1], placed[2], placed[3], placed[4] },
			new[] { action.NBColA.Value, action.NBColB.Value, action.NBColC.Value, action.NBColD.Value });
	}

	[Fact]
	public void TargetFrameRateSetsTheApplicationRate()
	{
		TargetFrameRate action = new TargetFrameRate { intValue = 60 };
		Enter(action);
		Assert.Equal(60, Application.targetFrameRate);
		// Reset is expected to restore a default of 30, which only takes effect once the action is
		// entered again.
		action.Reset();
		Enter(action);
		Assert.Equal(30, Application.targetFrameRate);
	}

	[Fact]
	public void OffsetOffTheGridClearsMonsterVariable()
	{
		GameObject before = Monster("Before");
		Place(5, 0);
		MonsterArrayGetMonsterWithOffset action = new MonsterArrayGetMonsterWithOffset
			{ baseRow = 5, baseColumn = 0, rowOffset = 1, columnOffset = 0, MonsterVariable = new FsmGameObject { Value = before } };
		Enter(action);
		Assert.Null(action.MonsterVariable.Value);
	}

	[Fact]
	public void ColumnsThatCannotMoveStayAsTheyAre()
	{
		GameObject[] full = new GameObject[6];
		// A full column has no gap, so nothing is expected to move.
		for (int row = 0; row < 6; row++) full[row] = Place(row, 0);
		Enter(new MonsterArrayMoveColForward { column = 0 });
		Assert.Equal(full, Column(0));

		// Rows 3 to 5 already reach the last row, so the catapult is expected to leave them and
		// send nothing to row 3.
		GameObject[] reachesLastRow = { null, null, null, Place(3, 2), Place(4, 2), Place(5, 2) };
		Enter(new MonsterArrayMoveColForwardCatapult { column = 2 });
		Assert.Equal(reachesLastRow, Column(2));
		Assert.Empty(Events(reachesLastRow[3]));
	}

	[Fact]
	public void NeighborCheckCountsOnlySelectedNeighbors()
	{
		Place(0, 1, selected: false);
		Place(1, 0, selected: false);
		// Both neighbours of 0,0 are present but unselected, so none counts and nothing lights.
		MonsterNeighborCheck action = NeighborCheck(0, 0);
		Assert.Equal(new[] { "HasNoNeighbors" }, Enter(action).EventsSent);
		Assert.Equal(new[] { false, false, false, false, false }, Lit(action.HLCircle, action.HLUp, action.HLDown, action.HLLeft, action.HLRight));

		// A neighbour lacking the "OnClick" FSM fails the check, as its comment says.
		Grid[0, 1] = new GameObject("NoFsm");
		Assert.Throws<NullReferenceException>(() => Enter(action));
	}

	[Fact]
	public void NeighborCheckOccupiedBoxedInSendsHasNoOpenSpace()
	{
		// At row 1 the row above is never examined, so the free row 0 does not count.
		Place(1, 0);
		// With up, down and left occupied, no examined side is free.
		Place(1, 2);
		Place(2, 1);
		MonsterNeighborCheckOccupied action = OccupiedCheck(1);
		Assert.Equal(new[] { "HasNoOpenSpace" }, Enter(action).EventsSent);
		Assert.Equal(new[] { false, false, false, false }, Lit(action.HLUp, action.HLDown, action.HLLeft, action.HLRight));
	}

	[Fact]
	public void NeighborGetOnAnEdgeClearsTheSidesOffTheGridAndAnEmptySide()
	{
		// Stale values sit in up, down and right: at 0,0 up (column -1) and right (row -1) are off
		// the grid, and down at 0,1 is empty, so all three must end up null.
		GameObject stale = Monster("Stale");
		MonsterNeighborGet action = new MonsterNeighborGet
		{
			row = 0, column = 0,
			NeighborUp = new FsmGameObject { Value = stale }, NeighborDown = new FsmGameObject { Value = stale },
			NeighborLeft = new FsmGameObject(), NeighborRight = new FsmGameObject { Value = stale },
		};
		Enter(action);
		Assert.Null(action.NeighborUp.Value);
		Assert.Null(action.NeighborRight.Value);
		Assert.Null(action.NeighborDown.Value);
	}

	[Fact]
	public void IndexOffTheGridThrows()
	{
		FsmGameObject monster = new FsmGameObject { Value = Monster("A") };
		// Column 4, row 6, column 4, target row 6, row -1 and column 4 each index past the array;
		// the exception leaves OnEnter before Enter's Finished check.
		Assert.Throws<IndexOutOfRangeException>(() => Enter(new MonsterArrayAddMonster { column = 4, monsterGameObject = monster }));
		Assert.Throws<IndexOutOfRangeException>(() => Enter(new DebugMonsterArrayAddMonster { row = 6, column = 0, monsterGameObject = monster }));
		Assert.Throws<IndexOutOfRangeException>(() => Enter(new GetGridTilePosition { Row = 0, Column = 4, StoreVec3 = new FsmVector3() }));
		Assert.Throws<IndexOutOfRangeException>(() => Enter(new MonsterArrayMoveMonsterWithOffset { row = 5, column = 0, rowOffset = 1, columnOffset = 0 }));
		Assert.Throws<IndexOutOfRangeException>(() => Enter(new MonsterArrayRemoveMonster { row = -1, column = 0 }));
		Assert.Throws<IndexOutOfRangeException>(() => Enter(new MonsterNeighborGetCol { column = 4, NBColA = new FsmGameObject() }));
	}

	static GameObject[] Column(int column)
	{
		// Copies one column top to bottom so whole columns compare with Assert.Equal.
		GameObject[] tiles = new GameObject[6];
		for (int row = 0; row < 6; row++) tiles[row] = Grid[row, column];
		return tiles;
	}

	/// <summary>
	/// Every field is set, with five new inactive highlights, so each check starts from nothing
	/// lit.
	/// </summary>
	static MonsterNeighborCheck NeighborCheck(int row, int column) => new MonsterNeighborCheck
	{
		row = row, column = column, HasNeighbors = new FsmEvent("HasNeighbors"), HasNoNeighbors = new FsmEvent("HasNoNeighbors"),
		HLCircle = Highlight(), HLUp = Highlight(), HLDown = Highlight(), HLLeft = Highlight(), HLRight = Highlight(),
	};

	/// <summary>
	/// The column is fixed at 1; this check has no circle highlight.
	/// </summary>
	static MonsterNeighborCheckOccupied OccupiedCheck(int row) => new MonsterNeighborCheckOccupied
	{
		row = row, column = 1, HasOpenSpace = new FsmEvent("HasOpenSpace"), HasNoOpenSpace = new FsmEvent("HasNoOpenSpace"),
		HLUp = Highlight(), HLDown = Highlight(), HLLeft = Highlight(), HLRight = Highlight(),
	};

	static FsmGameObject Highlight()
	{
		GameObject highlight = new GameObject("HL");
		// Starting inactive means activeSelf later reports only what the action switched on.
		highlight.SetActive(false);
		return new FsmGameObject { Value = highlight };
	}

	static bool[] Lit(params FsmGameObject[] highlights) => Array.ConvertAll(highlights, hl => hl.Value.activeSelf);
}
