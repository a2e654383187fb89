/*
 * Tests that rebuild the scene for each test, drive it with Program.Play words, then check the
 * shared statics, the player's cube and the console. Output is captured because clip and level
 * names are printed there.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HoopTests
{
	private readonly StringWriter output = new StringWriter();

	private readonly throughhoop hoop;

	public HoopTests()
	{
		Console.SetOut(output);
		// Build loads levelone, dropping actions an earlier test left scheduled, and its Awake
		// call resets score, ball and flag.
		hoop = Program.Build();
	}

	private void StandOn(int spot)
	{
		// Spot compares with Vector3's approximate ==, so copying the cube's position is enough.
		hoop.playercube.transform.localPosition = Program.Cube(hoop, spot).transform.position;
	}

	private bool Printed(string line)
	{
		// Matches whole lines only, so a name counts only when printed on a line by itself.
		return Array.IndexOf(output.ToString().Split(Environment.NewLine), line) >= 0;
	}

	[Fact]
	public void LevelStartResetsScoreBallAndFlag()
	{
		Score.score = 9;
		throughhoop.flag = 2;
		newball.tempbasketball = hoop.flameball;
		hoop.Awake();
		Assert.Equal(0, Score.score);
		Assert.Same(hoop.basketball, newball.tempbasketball);
		Assert.Equal(0, throughhoop.flag);
	}

	[Fact]
	public void BasketScoresOncePlaysNetThenCheer()
	{
		Collider ball = new GameObject("basketballprefab(Clone)").AddComponent<Collider>();
		hoop.StartCoroutine_Auto(hoop.OnTriggerEnter(ball));
		Assert.Equal(1, Score.score);
		Assert.True(Printed("net"));
		// Cheer is not yet due after a quarter second, but is by half a second.
		Program.Play(hoop, "0.25");
		Assert.False(Printed("cheer"));
		Program.Play(hoop, "0.25");
		Assert.True(Printed("cheer"));
		Assert.Equal("deadball", ball.gameObject.name);
		// Once renamed, the same collider entering again scores nothing.
		hoop.StartCoroutine_Auto(hoop.OnTriggerEnter(ball));
		Assert.Equal(1, Score.score);
	}

	[Fact]
	public void BasketMovesToNextSpotAndFromCube9ToNextLevel()
	{
		// The move to cube2 lands between 0.75 s and 1 s after the basket.
		Program.Play(hoop, "in", "0.75");
		Assert.Equal("cube1", Program.Spot(hoop));
		Program.Play(hoop, "0.25");
		Assert.Equal("cube2", Program.Spot(hoop));
		Assert.Equal((0f, 4f, -2f), (newball.xvel, newball.yvel, newball.zvel));
		StandOn(9);
		Program.Play(hoop, "in", "1");
		Assert.Equal("leveltwo", Application.loadedLevelName);
	}

	[Fact]
	public void FlameBallScoresFive()
	{
		Program.Play(hoop, "flame");
		Assert.Equal(5, Score.score);
		Assert.True(Printed("net"));
	}

	[Fact]
	public void FourQuickBasketsGiveFlameBallUntilWindowShuts()
	{
		Program.Play(hoop, "in", "1", "in", "1", "in", "1", "in", "1");
		Assert.Same(hoop.flameball, newball.tempbasketball);
		// The flame ball still holds 8.75 s after the fourth basket and is gone by 9 s.
		Program.Play(hoop, "7.75");
		Assert.Same(hoop.flameball, newball.tempbasketball);
		Program.Play(hoop, "0.25");
		Assert.Same(hoop.basketball, newball.tempbasketball);
	}

	[Fact]
	public void OutOfBallsShowsEmptyThenLoadsGameover()
	{
		// Build leaves the player on cube1, a group's first cube, so this ends in gameover, 1.75 s
		// after the misses.
		Program.Play(hoop, "miss", "miss", "miss", "miss", "0.25");
		Assert.Same(hoop.ballempty, hoop.balltexture.GetComponent<GUITexture>().texture);
		Program.Play(hoop, "1.25");
		Assert.Equal("levelone", Application.loadedLevelName);
		Program.Play(hoop, "0.25");
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(3, 1)]
	[InlineData(6, 2)]
	[InlineData(8, 3)]
	public void BasketPointsByGroup(int spot, int points)
	{
		// Cubes 1 to 3, 4 to 6 and 7 to 9 form groups, and a basket scores its group's points.
		StandOn(spot);
		Program.Play(hoop, "in");
		Assert.Equal(points, Score.score);
	}

	[Theory]
	[InlineData(2, 1, 1)]
	[InlineData(3, 2, 1)]
	[InlineData(4, 0, 4)]
	[InlineData(5, 2, 4)]
	[InlineData(6, 4, 4)]
	[InlineData(7, 0, 7)]
	[InlineData(8, 3, 7)]
	[InlineData(9, 6, 7)]
	public void OutOfBallsPenaltyAndBackToGroupStart(int spot, int penalty, int first)
	{
		// Penalty is the group's points times the steps past its first cube: spot 9 is two steps
		// past cube7 at 3 points, so 6. On a first cube nothing is taken and gameover loads.
		StandOn(spot);
		Score.score = 10;
		Program.Play(hoop, "miss", "miss", "miss", "miss", "2");
		Assert.Equal(10 - penalty, Score.score);
		Assert.Equal(penalty > 0, Printed("aww"));
		Assert.Equal(spot == first ? "gameover" : "levelone", Application.loadedLevelName);
		Assert.Equal("cube" + first, Program.Spot(hoop));
	}

	[Theory]
	[InlineData("leveltwo", "levelthree")]
	[InlineData("levelthree", "nextlevel")]
	[InlineData("nextlevel", "nextlevel")]
	public void LevelSequenceFromCube9(string level, string next)
	{
		// Set directly rather than loaded, so nothing is printed.
		Application.loadedLevelName = level;
		StandOn(9);
		Program.Play(hoop, "in", "1");
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void OtherColliderScoresNothingAndClearsFlag()
	{
		// Three misses, then a collider of another name: no points, and flag is back at 0.
		Program.Play(hoop, "miss", "miss", "miss", "floor");
		Assert.Equal(0, Score.score);
		Assert.Equal(0, throughhoop.flag);
	}
}
