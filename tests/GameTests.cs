/*
 * Drives the "Game" scene frame by frame and checks what its scripts do: track pools and
 * scrolling, steering, animator flags, score, pucks, lives, the saved top five, the HUD, the
 * camera and fade, the crowd, pausing and broadcast messages. Each test first calls Load, then
 * advances time with Host.Run or Host.Step while setting the "Mouse X" axis or pressing buttons.
 * It then reads the results back through the Play helpers: Place, Logic, Player, Touch, Floating
 * and Drawn. The Play constructor empties PlayerPrefs, sets Time.timeScale to 1, sets the screen
 * to 1368 x 768 and zeroes the axis, so no state carries over from one test to the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Counts every live object whose name begins with the prefix.
	/// </summary>
	static int Count(string prefix)
	{
		return Host.Objects.Count(found => found.name.StartsWith(prefix));
	}

	[Fact]
	public void TrackBuildsItsPoolsScrollsAndRecyclesAndPlacesCollectablesInLanes()
	{
		Load("Game");
		// Counts pair with prefixes by position: 15 stadium pieces, 4 gantries, 1 puck, 19
		// collectables, 30 cones, 20 enemies and 12 kids. The trailing space in most prefixes
		// matches only names followed by a number.
		Assert.Equal(new[] { 15, 4, 1, 19, 30, 20, 12 }, new[] { "Stadium ", "Gantry ", "Puck ", "Collectable ", "Cone ", "Enemy", "Kid" }.Select(Count));
		float start = Place("Stadium 0").position.z;
		Host.Run(1);
		// One second of play moves the track 8 units toward the player; the check is to one
		// decimal place.
		Assert.Equal(start - 8, Place("Stadium 0").position.z, 1);
		// The pieces keep their spacing while scrolling and recycling: piece 14 stays 3.95 ahead
		// of piece 0.
		Assert.Equal(Place("Stadium 0").position.z + 3.95f, Place("Stadium 14").position.z, 2);
		Assert.True(Place("Gantry 3").position.z > 50);
		Host.Run(2.3f);
		// After 3.3 seconds in all, the puck or some collectable lies 30 to 35 ahead on one of the
		// four lane x values.
		Assert.Contains(Host.Objects, found => (found.name == "Puck 0" || found.name.StartsWith("Collectable ")) && found.transform.position.z > 30 && found.transform.position.z < 35
			&& new[] { -2, -0.675f, 0.675f, 2 }.Contains(found.transform.position.x));
	}

	[Fact]
	public void MouseXSteersByATenthAFrame()
	{
		Load("Game");
		Host.SetAxis("Mouse X", 1);
		Host.Run(10 / 60f);
		// Ten frames at 1/60 s with the axis at 1 give x = 10 × 0.1 = 1.
		Assert.Equal(1, Player.transform.position.x, 3);
	}

	[Fact]
	public void SteeringIsClampedToTheLanesAtMinusTwoAndTwo()
	{
		Load("Game");
		foreach (float side in new[] { 1f, -1f })
		{
			Host.SetAxis("Mouse X", side);
			Host.Run(1);
			// A full second of steering would pass the edge, so x stops at 2, then at -2 on the
			// way back; y and z stay at -1 and 0.
			Assert.Equal(new Vector3(2 * side, -1, 0), Player.transform.position);
		}
	}

	[Fact]
	public void AnimatorBoolsFollowJumpShootHitsAndTheJumpTrigger()
	{
		Load("Game");
		Animator animator = Player.GetComponent<Animator>();
		Host.Press("Jump");
		Host.Step();
		// The Jump press shows in the state's nameHash within the same frame.
		Assert.Equal(Animator.StringToHash("Base Layer.Jump"), animator.GetCurrentAnimatorStateInfo(0).nameHash);
		Host.Step();
		Assert.False(animator.GetBool("Jump"));
		// Gives the player a puck so that Fire1 can shoot.
		Logic.puckCount = 1;
		Host.Press("Fire1");
		Host.Step();
		Assert.True(animator.GetBool("Shoot"));
		Host.Step();
		Assert.False(animator.GetBool("Shoot"));
		// Moving a cone onto the player is what raises Hit.
		Place("Cone 0").position = Player.transform.position;
		Host.Step();
		Assert.True(animator.GetBool("Hit"));
		Host.Step();
		Assert.False(animator.GetBool("Hit"));
		// The animator's ColliderHeight value is copied to the capsule's height on the next frame.
		animator.SetFloat("ColliderHeight", 1.25f);
		Host.Step();
		Assert.Equal(1.25f, Player.GetComponent<CapsuleCollider>().height);
		Host.SetAxis("Mouse X", -1);
		Host.Run(0.5f);
		Assert.True(animator.GetBool("JumpDown"));
		Host.SetAxis("Mouse X", 1);
		Host.Run(0.5f);
		Assert.False(animator.GetBool("JumpDown"));
	}

	[Fact]
	public void ScoreGrowsEachSecondAndPickupsAddPointsAndPucks()
	{
		Load("Game");
		// One point per whole second; the extra 0.05 s keeps the second tick clear of the
		// boundary, so 2.05 s gives 2.
		Host.Run(2.05f);
		Assert.Equal(2, Logic.score);
		Touch("Collectable 1");
		// A collectable adds 10 (2 to 12) and spawns floating "10 Pts" text.
		Assert.Equal(12, Logic.score);
		Assert.NotNull(Floating("10 Pts"));
		Touch("Puck 0");
		Assert.Equal(1, Logic.puckCount);
		Assert.NotNull(Floating("1 Puck"));
	}

	[Fact]
	public void PucksStopAtFive()
	{
		Load("Game");
		// Touch puts the same puck back on the player each time, so it is collected six times; the
		// sixth finds five and shows "Pucks Full".
		for (int i = 0; i < 6; i++)
			Touch("Puck 0");
		Assert.Equal(5, Logic.puckCount);
		Assert.NotNull(Floating("Pucks Full"));
	}

	[Fact]
	public void ExtraLivesComePast2500ThenPastEachDoubling()
	{
		Load("Game");
		// Lives start at 3. A score must pass a threshold, not reach it: 2500 keeps 3, 2501 gives
		// 4, 5000 keeps 4, 5001 gives 5 and 10001 gives 6.
		foreach ((int score, int lives) in new[] { (2500, 3), (2501, 4), (5000, 4), (5001, 5), (10001, 6) })
		{
			Logic.score = score;
			Host.Run(0.1f);
			Assert.Equal(lives, Logic.lives);
		}
		Assert.NotNull(Floating("+1 Life"));
	}

	[Fact]
	public void HitsCostLivesAndAHitAtNoLivesEndsTheGameAndSavesTheScore()
	{
		// Set before Load so that the game has a name to save when the run ends.
		PlayerPrefs.SetString("CurrentPlayerName", "Alice");
		Load("Game");
		Touch("Cone 0");
		Assert.Equal(2, Logic.lives);
		Assert.NotNull(Floating("-1 Life"));
		// The 0.2 s wait outlasts the tenth of a second in which further hits are ignored.
		Logic.lives = 0;
		Logic.score = 42;
		Host.Run(0.2f);
		Touch("Cone 1");
		Assert.False(Player.GetComponent<Character_Control>().enabled);
		// Unused slots read as "No Score" with 0, below the new entry.
		Assert.Equal(new[] { "Alice 42", "No Score 0" }, Table().Take(2));
		// PlayerPrefs are written to disk as key, tab, value.
		Assert.Contains("0HighScoreName\tAlice", File.ReadAllText("PlayerPrefs.txt"));
		float z = Player.transform.position.z;
		// After death, steering is ignored (x stays 0) while the player keeps moving back.
		Host.SetAxis("Mouse X", 1);
		Host.Run(2);
		Assert.Equal(0, Player.transform.position.x);
		Assert.True(Player.transform.position.z < z - 10);
		// Two seconds after death, the white overlay has faded to about a third.
		Assert.InRange(Drawn("white").color.a, 0.3f, 0.4f);
		Host.Run(2);
		Assert.Equal("GameOver", Level);
	}

	/// <summary>
	/// Reads the five high-score slots as "name score" strings, top first.
	/// </summary>
	static IEnumerable<string> Table()
	{
		return Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetString(i + "HighScoreName") + " " + PlayerPrefs.GetInt(i + "HighScore"));
	}

	/// <summary>
	/// The tag makes the cone end the run at once, even with lives left, which puts the score into
	/// the table.
	/// </summary>
	static void Die(string name, int score)
	{
		PlayerPrefs.SetString("CurrentPlayerName", name);
		Logic.score = score;
		GameObject.Find("Cone 0").tag = "Undefeatable";
		Touch("Cone 0");
	}

	[Fact]
	public void TopFiveTakesEmptySlotsKeepsTiesAndDropsTheLowest()
	{
		Load("Game");
		PlayerPrefs.DeleteAll();
		Die("Ann", 500);
		Assert.Equal(new[] { "Ann 500", "No Score 0", "No Score 0", "No Score 0", "No Score 0" }, Table());
		// Seeds A 900, B 700, C 500, D 300, E 100, then reloads so that the game reads them.
		for (int i = 0; i < 5; i++)
		{
			PlayerPrefs.SetString(i + "HighScoreName", "ABCDE"[i].ToString());
			PlayerPrefs.SetInt(i + "HighScore", 900 - 200 * i);
		}
		Load("Game");
		Die("F", 700);
		// F ties B at 700 and goes below B; every lower entry moves down one place and E 100 drops
		// out.
		Assert.Equal(new[] { "A 900", "B 700", "F 700", "C 500", "D 300" }, Table());
	}

	[Fact]
	public void HitsWithinATenthOfASecondCostOneLife()
	{
		Load("Game");
		// Each Touch takes two frames (about 0.033 s), so the second cone still falls within the
		// tenth-of-a-second window.
		Touch("Cone 0");
		Touch("Cone 1");
		Assert.Equal(2, Logic.lives);
		Host.Run(0.1f);
		Touch("Cone 2");
		Assert.Equal(1, Logic.lives);
	}

	[Fact]
	public void FiredPucksSpeedUpKnockOutEnemiesAndArePutAway()
	{
		Load("Game");
		Logic.puckCount = 2;
		Host.Press("Fire1");
		Host.Step();
		GameObject puck = Logic.puckObject[0];
		Assert.Equal(1, Logic.puckCount);
		Assert.True(puck.activeSelf);
		float start = puck.transform.position.z;
		Host.Run(0.5f);
		float half = puck.transform.position.z;
		Host.Run(0.5f);
		// The second half-second covers more ground than the first, so the puck speeds up.
		Assert.True(puck.transform.position.z - half > half - start);
		int score = Logic.score;
		// The enemy is placed 1.5 ahead, close enough for the puck to reach it within 0.1 s.
		Place("Enemy").position = puck.transform.position + new Vector3(0, 0, 1.5f);
		Host.Run(0.1f);
		// A knocked-out enemy is moved aside to x -100; the hit is worth 50 points and the puck is
		// put away.
		Assert.Equal(-100, Place("Enemy").position.x);
		Assert.Equal(score + 50, Logic.score);
		Assert.False(puck.activeSelf);
		Host.Press("Fire1");
		Host.Step();
		Assert.True(Logic.puckObject[1].activeSelf);
		// The pooled puck ran before it was fired, and starts again at the first puck's speed.
		float again = Logic.puckObject[1].transform.position.z;
		Host.Run(0.5f);
		Assert.Equal(half - start, Logic.puckObject[1].transform.position.z - again, 3);
		// 3.1 s after firing, the second puck has been put away.
		Host.Run(2.6f);
		Assert.False(Logic.puckObject[1].activeSelf);
	}

	[Fact]
	public void HudShowsPucksScoreAndLivesUnderTheirTexturesWithTheCursorLocked()
	{
		Load("Game");
		Logic.puckCount = 2;
		Logic.lives = 4;
		Host.Step();
		foreach ((string texture, string count) in new[] { ("pucksTex", "2"), ("scoreTex", "0"), ("livesTex", "4") })
			Assert.Contains(Host.Drawn, drawn => drawn.kind == "Box" && drawn.text == count && drawn.rect.x == Drawn(texture).rect.x && drawn.rect.y == 50);
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void CameraEasesToCamPosAndFadesInOverFiveSeconds()
	{
		Load("Game");
		// On load the camera lies part way between its start and CamPos.
		Assert.InRange(Place("Main Camera").position.y, 2.1f, 3.9f);
		Host.Run(2.5f);
		Assert.Equal(Place("CamPos").position.y, Place("Main Camera").position.y, 3);
		// At 2.5 s of a 5 s fade-in, the overlay alpha is about 0.5.
		Assert.InRange(Drawn("white").color.a, 0.45f, 0.55f);
	}

	[Fact]
	public void FloatingTextsRiseAndSticksSpin()
	{
		Load("Game");
		Touch("Collectable 1");
		Transform text = Floating("10 Pts").transform;
		Transform stick = Place("Collectable 2");
		float height = text.position.y, angle = stick.rotation.eulerAngles.y;
		Host.Step();
		// Floating text rises 0.03 per frame.
		Assert.Equal(height + 0.03f, text.position.y, 4);
		// Sticks turn 500 degrees a second, 500/60 per frame; adding 360 before the modulo absorbs
		// a wrap past 0.
		Assert.Equal(500 / 60f, (stick.rotation.eulerAngles.y - angle + 360) % 360, 3);
	}

	[Fact]
	public void CrowdFlipsWithinItsPairScrollsTakesAFreeSpawnerAndGoes()
	{
		Load("Game");
		GameObject crowd = GameObject.Find("Crowd");
		// The crowd takes CrowdSpawner1 and marks it as spawned, so a later crowd takes
		// CrowdSpawner2.
		Host.Broadcast("PositionCrowd");
		Assert.Equal(Place("CrowdSpawner1").position, crowd.transform.position);
		Assert.True(GameObject.Find("CrowdSpawner1").GetComponent<CheckIfSpawned>().spawned);
		GameObject second = (GameObject)Object.Instantiate(crowd);
		Host.Step();
		second.SendMessage("PositionCrowd");
		Assert.Equal(Place("CrowdSpawner2").position, second.transform.position);
		float z = crowd.transform.position.z;
		Host.Step();
		// The crowd scrolls 0.2 per frame.
		Assert.Equal(z - 0.2f, crowd.transform.position.z, 4);

		// Copies of the block, so that every start column of the strip is seen.
		List<GameObject> members = Enumerable.Range(0, 80).Select(i => (GameObject)Object.Instantiate(crowd)).ToList();
		Host.Step();
		// Multiplying the offset by 10 and rounding gives the column number.
		int[] columns = members.Select(member => Mathf.RoundToInt(member.renderer.material.mainTextureOffset.x * 10)).ToArray();
		Assert.Equal(8, columns.Distinct().Count());
		for (int flip = 1; flip <= 4; flip++)
		{
			Host.Run(0.25f);
			for (int i = 0; i < members.Count; i++)
				Assert.Equal((flip % 2 == 1 ? columns[i] ^ 1 : columns[i]) / 10f, members[i].renderer.material.mainTextureOffset.x);
		}
		// Within five more seconds the original crowd is gone.
		Host.Run(5);
		Assert.Null(GameObject.Find("Crowd"));
	}

	[Fact]
	public void PauseStopsPucksSteeringAndTheCrowdUntilResumed()
	{
		Load("Game");
		Host.Broadcast("OnPauseGame");
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		Host.SetAxis("Mouse X", 1);
		float time = Time.time, crowd = Place("Crowd").position.z, puck = Logic.puckObject[0].transform.position.z;
		Host.Run(0.5f);
		// With timeScale 0, Time.time stands still and nothing moves: not the player, the crowd or
		// the puck.
		Assert.Equal(time, Time.time);
		Assert.Equal(0, Player.transform.position.x);
		Assert.Equal(crowd, Place("Crowd").position.z);
		Assert.Equal(puck, Logic.puckObject[0].transform.position.z);
		Host.Broadcast("OnResumeGame");
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Host.Step();
		Assert.True(Player.transform.position.x > 0);
	}

	[Fact]
	public void BigGuyAndIceLordKillsScore()
	{
		Load("Game");
		Host.Broadcast("KilledBigGuy");
		// KilledBigGuy adds 50; KilledIceLord adds 100 more, giving 150.
		Assert.Equal(50, Logic.score);
		Assert.NotNull(Floating("50 Pts"));
		Host.Broadcast("KilledIceLord");
		Assert.Equal(150, Logic.score);
	}

	[Fact]
	public void MovieScreenPlaysItsMaterialsMovie()
	{
		Load("Game");
		Assert.True(((MovieTexture)GameObject.Find("MovieScreen").renderer.material.GetTexture("_MainTex")).isPlaying);
	}

	[Fact]
	public void FireMessageInstantiatesThePuckProjectileFromResources()
	{
		Load("Game");
		Host.Broadcast("Fire");
		// Fire creates a clone of the PuckProjectile resource that carries BulletBehaviour.
		Assert.NotNull(GameObject.Find("PuckProjectile(Clone)").GetComponent<BulletBehaviour>());
	}
}
