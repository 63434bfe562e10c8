/*
 * Walks the level flow run by GameController: level choice, intro and skip, start, countdown,
 * parking, the cage on its rope, scoring and unlocking, pause, and scene changes. Tests load or
 * start a level through SceneTest, which clears PlayerPrefs and the loaded ad list first, so the
 * scores and unlocks checked come from the test's own steps. Timed events are bracketed by two Run
 * calls, one just before and one just after the expected moment.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void LevelStartShowsTheChosenLevelAndSetsTheRopeASecondLater()
	{
		// Selecting level 1 must show its level object with 150 s on the clock. The rope must
		// connect to the first rope point only after about a second.
		Load(1);
		Assert.True(game.Levels[1].activeSelf);
		Assert.False(game.Levels[0].activeSelf);
		Assert.True(heli.activeSelf);
		Assert.Equal(150, game.Gametime);
		Assert.Equal("Land on the pad", game.Objectivetext.text);
		Assert.Null(RopeControllerRealisticNoSpring._instance.whatTheRopeIsConnectedTo);
		PlayerLoop.Run(1);
		Assert.Same(game.ropes[0].transform, RopeControllerRealisticNoSpring._instance.whatTheRopeIsConnectedTo);
	}

	[Fact]
	public void IntroShowsTheStartPanelAfterStartanimtimeOrAtOnceOnSkip()
	{
		Load(0);
		// The start panel must appear between 2 and 3.5 s into the intro; calling Skip after a
		// fresh load must show it at once, with no frame run.
		PlayerLoop.Run(2);
		Assert.False(game.Panels[4].activeSelf);
		Assert.True(game.Cameras[2].activeSelf);
		PlayerLoop.Run(1.5f);
		Assert.True(game.Panels[4].activeSelf);
		Assert.False(game.Skipbutton.activeSelf);
		Assert.True(game.Cameras[0].activeSelf);

		Load(0);
		game.Skip();
		Assert.True(game.Panels[4].activeSelf);
		Assert.False(game.Skipbutton.activeSelf);
	}

	[Fact]
	public void StartGameTurnsOnPlayAndShowsTheTanks()
	{
		Play(0);
		Assert.True(game.Controls[0].activeSelf);
		Assert.True(game.Arrow.activeSelf);
		Assert.True(game.Cameras[0].activeSelf);
		Assert.False(game.Cameras[2].activeSelf);
		Assert.True(game.Panels[0].activeSelf && game.Panels[6].activeSelf && !game.Panels[4].activeSelf);
		Assert.True(heli.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(game.timeon);
		Assert.Contains(MoPubManager.interstitial_GO, MoPubManager.loaded);
		GameObject tanks = game.Levels[0].transform.GetChild(2).gameObject;
		// The level's third child, the tanks, must appear between 9.5 and 10 s after Start.
		PlayerLoop.Run(9.5f);
		Assert.False(tanks.activeSelf);
		PlayerLoop.Run(0.5f);
		Assert.True(tanks.activeSelf);

		Load(1);
		// On level 1 the body must stay kinematic until StartGame.
		Assert.True(body.isKinematic);
		PlayerLoop.Run(3.5f);
		game.StartGame();
		Assert.True(game.Levels[1].transform.GetChild(2).gameObject.activeSelf);
		Assert.False(body.isKinematic);
	}

	[Fact]
	public void CountdownRunsAndFailsAtZero()
	{
		Play(0);
		PlayerLoop.Run(2);
		// 2 s after Start the clock must read 117 or 118.
		Assert.InRange(int.Parse(game.Timetext.text), 117, 118);
		game.Gametime = 0.5f;
		PlayerLoop.Run(1);
		Assert.True(game.Panels[3].activeSelf);
		Assert.False(game.Panels[0].activeSelf || game.Controls[0].activeSelf);
		Assert.Equal(0, Time.timeScale);
		float stopped = game.Gametime;
		PlayerLoop.Run(1);
		Assert.Equal(stopped, game.Gametime);
	}

	[Fact]
	public void ParkingFillsTheBarOnThePadAndEmptiesItOnLeaving()
	{
		Play(0);
		Vector3 start = heli.transform.position;
		heli.transform.position = GameObject.Find("Completetriger").transform.position;
		// After 12 frames on the pad the bar must be filling but not yet full, and it must go back
		// to 0 once the helicopter leaves.
		PlayerLoop.Run(0.2f);
		Assert.True(LevelManager1.inst.HeliReached);
		Assert.True(game.parkingslider.gameObject.activeSelf);
		Assert.InRange(game.parkingslider.fillAmount, 0.01f, 0.95f);
		heli.transform.position = start;
		PlayerLoop.Run(0.1f);
		Assert.False(LevelManager1.inst.HeliReached);
		Assert.Equal(0, game.parkingslider.fillAmount);

		// A full second on the pad must end the landing: body kinematic, the HUD hidden, and the
		// level's second child shown in place of its first.
		ParkOnPad();
		Assert.True(body.isKinematic);
		Assert.False(game.Arrow.activeSelf || game.Controls[0].activeSelf || game.Panels[6].activeSelf);
		Assert.True(game.Levels[0].transform.GetChild(1).gameObject.activeSelf);
		Assert.False(game.Levels[0].transform.GetChild(0).gameObject.activeSelf);

		Play(1);
		ParkOnPad();
		// On level 1, parking must finish the level within 3.5 s more, with a score of 500.
		PlayerLoop.Run(3.5f);
		Assert.True(game.Panels[2].activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void CageShowsAfterParkingHangsOnTheRopeAndCompletesTheLevel()
	{
		Play(0);
		ParkOnPad();
		// 2.5 s after parking, the cage, camera 1 and panel 7 must be showing. A further 1.1 s
		// must hide the panel, play the cage sound and hang the cage 5 below the rope point.
		PlayerLoop.Run(2.5f);
		GameObject cage = game.Cagepos[0];
		Assert.True(cage.activeSelf && game.Cameras[1].activeSelf && game.Panels[7].activeSelf);
		PlayerLoop.Run(1.1f);
		Assert.False(game.Panels[7].activeSelf);
		Assert.Same(game.Cagesound, game.SourceAudio.lastOneShot);
		Vector3 ropePoint = game.ropes[0].transform.position;
		Assert.Equal(ropePoint.y - 5, cage.transform.position.y, 3);
		PlayerLoop.Run(3.5f);
		Assert.True(game.bucketattached && game.Panels[2].activeSelf);
		Assert.Equal(250, PlayerPrefs.GetInt("Score"));

		Load(0);
		cage = game.Cagepos[0];
		PlayerLoop.Run(1.1f);
		// Attaching by hand must keep the cage 5 from the rope point even after a 20-unit jump.
		// The level must complete between 3.5 and 3.7 s after the attach.
		game.attachdetatchbucket();
		RopeControllerRealisticNoSpring rope = game.GetComponent<RopeControllerRealisticNoSpring>();
		Assert.True(game.bucketattached && rope.enabled);
		heli.transform.position += new Vector3(20, 0, 0);
		PlayerLoop.Run(0.1f);
		Assert.Equal(5, (cage.transform.position - game.ropes[0].transform.position).magnitude, 3);
		PlayerLoop.Run(3.4f);
		Assert.False(game.Panels[2].activeSelf);
		PlayerLoop.Run(0.2f);
		Assert.True(game.Panels[2].activeSelf);

		// Toggling again must detach and disable the rope; attach() must enable the rope without
		// marking the bucket as attached.
		game.attachdetatchbucket();
		Assert.False(game.bucketattached || rope.enabled);
		game.attach();
		Assert.True(rope.enabled);
		Assert.False(game.bucketattached);
	}

	[Fact]
	public void CompleteAddsTheScoreAndUnlocksOnlyFromTheHighestLevel()
	{
		Load(1);
		PlayerPrefs.SetInt("Score", 100);
		PlayerPrefs.SetInt("Levelunlocked", 1);
		game.Gametime = 100.4f;
		// With 100.4 s left on level 1, which starts at 150, the time taken must read 50. The
		// total must be 100 + 500 = 600, and the unlock must rise from 1 to 2.
		game.Complete();
		Assert.Equal("500", game.Scoretext.text);
		Assert.Equal("50", game.TimeTakentext.text);
		Assert.Equal("600", game.TotalScoretext.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Levelunlocked"));
		Assert.True(game.Panels[2].activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain(MoPubManager.interstitial_GO, MoPubManager.loaded);
		// A second completion must add another 500, giving 1100, but must not raise the unlock
		// past 2.
		game.Complete();
		Assert.Equal("1100", game.TotalScoretext.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Levelunlocked"));
	}

	[Fact]
	public void TouchingTheCageFailsTheMissionASecondLater()
	{
		Play(0);
		GameObject cage = game.Cagepos[0];
		cage.SetActive(true);
		// A cage half a unit above the helicopter must fail the mission within 6 frames and play
		// the crash sound on an object parented to the cage. The fail panel must follow between
		// 0.9 and 1.2 s later.
		cage.transform.position = heli.transform.position + new Vector3(0, 0.5f, 0);
		PlayerLoop.Run(0.1f);
		Assert.True(game.Failbool);
		Assert.Same(cage.transform, chopper.EngineCrash.transform.parent);
		Assert.Same(chopper.EngineCrashSound, chopper.EngineCrash.GetComponent<AudioSource>().clip);
		Assert.True(chopper.EngineCrash.GetComponent<AudioSource>().isPlaying);
		PlayerLoop.Run(0.8f);
		Assert.False(game.Panels[3].activeSelf);
		PlayerLoop.Run(0.3f);
		Assert.True(game.Panels[3].activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndResumeGivesItBack()
	{
		Play(0);
		// While paused, Gametime must not change; after Resume it must fall by more than 0.9 in a
		// second.
		game.Pause();
		float paused = game.Gametime;
		PlayerLoop.Run(1);
		Assert.Equal(paused, game.Gametime);
		Assert.True(game.Panels[1].activeSelf);
		Assert.False(game.Panels[0].activeSelf || game.Controls[0].activeSelf);
		game.Resume();
		PlayerLoop.Run(1);
		Assert.True(game.Gametime < paused - 0.9f);
		Assert.False(game.Panels[1].activeSelf);
		Assert.True(game.Panels[0].activeSelf && game.Controls[0].activeSelf);
	}

	[Fact]
	public void RestartNextAndMainMenuLoadTheirScenes()
	{
		Load(0);
		GameObject level = game.Levels[0];
		game.Restart();
		PlayerLoop.Run(2 * PlayerLoop.frameTime);
		Assert.False(level);
		Assert.NotSame(game, GameController._instance);
		Assert.True(GameController._instance.Levels[0].activeSelf);

		GameController._instance.Next();
		PlayerLoop.Run(2 * PlayerLoop.frameTime);
		Assert.Equal(1, PlayerPrefs.GetInt("Selectedlevel"));
		Assert.True(GameController._instance.Levels[1].activeSelf);
		// A Next call on level 1 must leave the selected level at 1.
		GameController._instance.Next();
		PlayerLoop.Run(2 * PlayerLoop.frameTime);
		Assert.Equal(1, PlayerPrefs.GetInt("Selectedlevel"));

		// One frame after MainMenu no GameController object may remain, and the main-menu ad must
		// have been loaded.
		GameController._instance.MainMenu();
		PlayerLoop.Run(PlayerLoop.frameTime);
		Assert.Null(GameObject.Find("GameController"));
		Assert.Contains(MoPubManager.interstitial_MM, MoPubManager.loaded);
	}
}
