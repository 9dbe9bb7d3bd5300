/*
 * xUnit tests on top of GameTest. Each test boots the game with Launch, StartEndless or
 * StartLevel, then drives it with Run script commands. Results are read back through the
 * singletons RoadManager.self, ObjectPool.self and Data.self, the player P and stored preferences.
 * A test launches again partway through whenever it needs a fresh run, because earlier steps leave
 * state behind.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: road batches, the pool, sides, records, traps, turns,
/// swipes, saved data and the clamps.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void RoadBatchShapeFollowsPlayTimeAndNeverRepeatsAPiece()
	{
		Launch("Tutorial=1");
		var shapes = new List<string>();
		foreach (int playTime in new[] { 0, 1, 2, 3, 7 })
		{
			// Half a second is added, so the play times tested are 0.5, 1.5, 2.5, 3.5 and 7.5.
			P.playTime = playTime + 0.5f;
			var batch = new List<NewRoadInfo>();
			RoadManager.self.generateNextRoad(batch);
			// Tag[4] is the fifth character of the tag: S for "RoadStraight…", J for
			// "RoadJunction" and T for "RoadTurn", so each batch becomes a short letter string.
			shapes.Add(string.Concat(batch.Select(r => r.Tag[4])));
			string[] straights = batch.Where(r => r.Tag.StartsWith("RoadStraight")).Select(r => r.Tag).ToArray();
			// Skip(1).Zip pairs each straight with the one before it; a batch with fewer than two
			// straights yields no pairs and passes.
			Assert.All(straights.Skip(1).Zip(straights), pair => Assert.NotEqual(pair.First, pair.Second));
		}
		// At 0.5 the batch has six pieces, at 1.5 and 2.5 four, and 3.5 and 7.5 give the same
		// four-piece shape.
		Assert.Equal(new[] { "JSSTSS", "JSTS", "JSST", "JTSS", "JTSS" }, shapes);
	}

	[Fact]
	public void PoolHandsBackObjectsByName()
	{
		StartEndless();
		GameObject road = ObjectPool.self.getObject("RoadStraightA");
		Assert.Equal("RoadStraightA", road.name);
		Assert.False(road.activeSelf);
		ObjectPool.self.addObject(road);
		// A returned object is parented under the pool and parked at (1000, 1000, 1000).
		Assert.Equal(ObjectPool.self.transform, road.transform.parent);
		Assert.Equal(Vector3.one * 1000, road.transform.position);
		// The same instance comes back for the same name, with its parent cleared.
		Assert.Same(road, ObjectPool.self.getObject("RoadStraightA"));
		Assert.Null(road.transform.parent);
		Assert.Null(ObjectPool.self.getObject("NoSuchRoad"));
	}

	[Fact]
	public void StreetEndIndexOnePicksSideOneAnyOtherSideTwo()
	{
		StartEndless();
		StreetUtil street = At("RoadJunction").GetComponent<StreetUtil>();
		Assert.False(street.IsTriggered());
		street.TriggerRoad(1);
		// Index 1 ends at negative x, and index 0 ends at positive x.
		Assert.True(street.GetEndLocation().x < 0);
		street.TriggerRoad(0);
		Assert.True(street.GetEndLocation().x > 0);
		street.recycleRoads();
		Assert.False(street.IsTriggered() || street.isStreet);
	}

	[Fact]
	public void DistanceTipsOneAtATimeAndNotInLevels()
	{
		StartEndless();
		P.attribute.CurDistance = 1200;
		// Each distance update advances the board by one tip, so 1200 shows 500 m first and 1000 m
		// on the next update.
		Assert.Equal("500 m", RunningPanel.self.boardLabel.text);
		P.attribute.CurDistance = 1201;
		Assert.Equal("1000 m", RunningPanel.self.boardLabel.text);
		P.attribute.CurDistance = 1202;
		Assert.Equal(1500, P.attribute.tipDistance);

		StartLevel(0);
		P.attribute.CurDistance = 600;
		// In level mode the tip distance stays at 500 even past 500 m.
		Assert.Equal(500, P.attribute.tipDistance);
	}

	[Fact]
	public void TrapsLetThroughOnlyWhatTheyAllow()
	{
		StartLevel(0);
		Run("key S", "wait 0.05", "enter Level1/Gate");
		Assert.Equal(GameState.normal, P.gameState);
		Run("wait 1", "key W", "wait 0.05", "enter Level1/Trap");
		Assert.Equal(GameState.normal, P.gameState);
		// Invincibility lets the player through a trap but not through a gate.
		P.activeInvincibleMode();
		Run("enter Level1/Trap");
		Assert.Equal(GameState.normal, P.gameState);
		Run("enter Level1/Gate");
		Assert.Equal(GameState.dead, P.gameState);

		StartLevel(0);
		Run("key S", "wait 0.05", "enter Level1/Trap");
		Assert.Equal(GameState.dead, P.gameState);
	}

	[Fact]
	public void TurnOnlyInsideTheWindowAndSnapToTheNearestLane()
	{
		StartEndless();
		// Z positions 68 and 64 fall inside the turn window, and 81 falls outside it.
		P.transform.position = new Vector3(0, 0, 68);
		Run("enter RoadJunction/turn_both", "key A", "wait 0.05");
		Assert.Equal(new Vector3(-1, 0, 0), P.GetForwardDirection());
		Assert.Equal(0, P.normalShiftGear);

		StartEndless();
		P.transform.position = new Vector3(0, 0, 64);
		Run("enter RoadJunction/turn_both", "key D", "wait 0.05");
		Assert.Equal(new Vector3(1, 0, 0), P.GetForwardDirection());
		Assert.Equal(1, P.normalShiftGear);

		StartEndless();
		P.transform.position = new Vector3(0, 0, 81);
		Run("enter RoadJunction/turn_both", "key A", "wait 0.05");
		Assert.Equal(Vector3.forward, P.GetForwardDirection());
		// After 1.1 s the earlier window has closed, so entering again at z 64 without a key
		// leaves the direction unchanged.
		Run("wait 1.1");
		P.transform.position = new Vector3(0, 0, 64);
		Run("enter RoadJunction/turn_both", "wait 0.05");
		Assert.Equal(Vector3.forward, P.GetForwardDirection());

		StartEndless();
		Run("enter RoadTurn/turn_left", "key D", "wait 0.05");
		Assert.Equal(Vector3.forward, P.GetForwardDirection());

		StartEndless();
		Run("enter RoadJunction/turn_both", "wait 1.1", "key A", "wait 0.05");
		Assert.Equal(Vector3.forward, P.GetForwardDirection());
		// A key pressed after the window has closed shifts lanes instead of turning.
		Assert.Equal(-1, P.normalShiftGear);
	}

	[Fact]
	public void SwipesTurnIntoGestures()
	{
		StartEndless();
		// This swipe is too short to change lanes.
		Run("swipe 5 -8");
		Assert.Equal(0, P.normalShiftGear);
		Run("swipe -60 30");
		Assert.Equal(-1, P.normalShiftGear);
		Run("swipe 30 -60");
		Assert.True(P.downLastTime > 0);
		Run("swipe 20 80");
		Assert.True(P.doingJump);
		Run("wait 1", "swipe 100 0");
		Assert.Equal(0, P.normalShiftGear);
	}

	[Fact]
	public void DataDefaultsAndBoolsAsInts()
	{
		Launch("Tutorial=7");
		Assert.True(Data.self.Tutorial);
		Assert.False(Data.self.IsLevelMode);
		Assert.Equal(0.5f, Data.self.Sensitive);
		Assert.Equal(1f, Data.self.MusicVolumn);
		Data.self.IsLevelMode = true;
		// Bools are stored as the strings "1" and "0".
		Assert.Equal("1", Pref("IsLevelMode"));
		Data.self.Tutorial = false;
		Assert.Equal("0", Pref("Tutorial"));
		PlayerPrefs.DeleteAll();
		// Once the preferences are cleared, LastPlayDate falls back to its built-in default.
		Assert.Equal("01/10/1970", Data.self.LastPlayDate);
	}

	[Fact]
	public void SensitivityIsSavedClamped()
	{
		Launch();
		Run("send UI/PanelManager ClickSetting", "send UI/PanelManager/OptionsPanel OnSensitiveChange 0");
		// A value of 0 is saved as 0.1 and 3 as 1.
		Assert.Equal("0.1", Pref("Sensitive"));
		Run("send UI/PanelManager/OptionsPanel OnSensitiveChange 3");
		Assert.Equal("1", Pref("Sensitive"));
	}

	[Fact]
	public void NextLevelStaysAtNine()
	{
		StartLevel(9);
		Run("enter Level10/End", "wait 3.1", "send UI/PanelManager/LevelEndPanel NextLevel", "wait 0.2");
		// Asking for the next level from level index 9 keeps CurrentLevel at 9 and leaves Level10
		// loaded.
		Assert.Equal("9", Pref("CurrentLevel"));
		Assert.NotNull(At("/Level10"));
	}
}
