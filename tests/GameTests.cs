/*
 * Plays the game through Host.Run from scripted text commands and checks the lines it prints, so
 * every assertion searches for the "[seconds] path: change" lines that Player.Print and Player.Say
 * write. Play joins the commands into one newline-separated script, hands it to Host.Run as a
 * reader, and returns everything written to the writer. Answers expands button names into
 * click-and-wait pairs for the question levels. Player keeps its clock, scene, coroutines, prefs
 * and output writer in static fields, so parallel runs are switched off for the assembly to stop
 * tests sharing that state mid-run.
 */
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each part of the game played through the example's commands, as a player would, reading the lines the game prints.
/// </summary>
public class GameTests
{
	static string Play(params string[] commands)
	{
		var output = new StringWriter();
		// The writer is read back only after Host.Run returns, so the returned text holds the
		// whole run and assertions can match a line from any point in it.
		Host.Run(new StringReader(string.Join("\n", commands)), output);
		return output.ToString();
	}

	static string[] Answers(params string[] buttons)
	{
		// Each button becomes a click followed by a 2.1 second wait. For example, Answers("Oui",
		// "Non") gives click Oui, wait 2.1, click Non, wait 2.1. The wait keeps the next click
		// from landing while a reply still plays, which DegaulleIgnoresAnAnswerWhileAReplyPlays
		// shows would be ignored.
		return buttons.SelectMany(b => new[] { "click " + b, "wait 2.1" }).ToArray();
	}

	[Fact]
	public void IntroShowsTheMenuAt23_7()
	{
		// Stamps are Player.time, frame times 0.02, printed with two decimals. So [23.70] is frame
		// 1185, and the "show UI" check before that point still sees the menu inactive.
		var output = Play("wait 23.6", "show UI", "wait 0.2");
		Assert.Contains("show UI: active False", output);
		Assert.Contains("[23.70] UI: shown", output);
		Assert.Contains("[23.70] root_Hand/Text_press: shown", output);
	}

	[Theory]
	[InlineData("newGame", "Roue")]
	[InlineData("credits", "Credits")]
	public void MenuButtonsLoadTheirLevel(string button, string level)
	{
		var output = Play("call Intro " + button);
		// Player.Load for a queued level runs at the end of Frame after frame++, so a level chosen
		// during the first frame prints its loaded line at 0.02. The score reset is printed
		// earlier, at 0.00.
		Assert.Contains("[0.00] score = 0", output);
		Assert.Contains("[0.02] loaded " + level, output);
	}

	[Fact]
	public void DoubleClickSkipsTheIntro()
	{
		// Two clicks with nothing between them count as a double click. The next test puts 1.5 s
		// between them and expects the intro to keep playing.
		var output = Play("wait 3", "click", "click", "wait 10");
		Assert.Contains("[3.04] UI: shown", output);
		Assert.Contains("[3.04] Sound_first: sound stopped", output);
		Assert.DoesNotContain("root_IINVENTED/Text: shown", output);
	}

	[Fact]
	public void TwoClicks1_5sApartDontSkipTheIntro()
	{
		Assert.DoesNotContain("UI: shown", Play("wait 3", "click", "wait 1.5", "click", "wait 1"));
	}

	[Fact]
	public void WheelInTheSquareScoresAndLeadsToArchimede()
	{
		var output = Play("load Roue", "touch roue carre", "wait 6");
		Assert.Contains("[0.02] score = 1", output);
		Assert.Contains("carre: trigger win", output);
		Assert.Contains("[5.04] loaded Archimede", output);
	}

	[Fact]
	public void ManHitBleedsAndLeadsToArchimede()
	{
		var output = Play("load Roue", "touch roue homme", "wait 7");
		Assert.Contains("homme/blood: shown", output);
		Assert.Contains("[6.04] loaded Archimede", output);
		Assert.DoesNotContain("score = 1", output);
	}

	[Fact]
	public void RoueTimerRunsOut()
	{
		// The Timer is shown after 10 s to read its fill. Then the wait runs past the level's end,
		// and that end loads the next level without any input.
		var output = Play("load Roue", "wait 10", "show Timer", "wait 23");
		Assert.Contains("fill 0.67", output);
		Assert.Contains("[32.52] loaded Archimede", output);
	}

	[Fact]
	public void NextGoLoadsArchimede5sLater()
	{
		Assert.Contains("[5.04] loaded Archimede", Play("load Roue", "call Next go", "wait 5.1"));
	}

	[Fact]
	public void SoapThenBoatGivesTheEureka()
	{
		// The boat is hit on the water twice with a second between. The soap wakes the head first,
		// and the assertions check the awake and eureka sprites and the score at 3.44.
		var output = Play("load Archimede", "hit savon tete_archimede", "hit bateau collider_eau", "wait 1", "hit bateau collider_eau", "wait 8");
		Assert.DoesNotContain("error", output);
		Assert.Contains("tete_archimede: sprite archimede_awake", output);
		Assert.Contains("archi_zzzzzz: hidden", output);
		Assert.Contains("tete_archimede: sprite archimede_eureka", output);
		Assert.Contains("[3.44] root_archimede_debout/archimede_debout: shown", output);
		Assert.Contains("[3.44] score = 1", output);
		Assert.Contains("[8.46] loaded Jesus", output);
	}

	[Fact]
	public void BrickKillsAndNoEurekaAfterIt()
	{
		// The brick comes first, so the later soap and boat hits must not produce the eureka or a
		// point. The level still moves on, at 4.04.
		var output = Play("load Archimede", "hit brique tete_archimede", "hit savon tete_archimede", "hit bateau collider_eau", "wait 5");
		Assert.Contains("root_Sang/Sang: shown", output);
		Assert.DoesNotContain("archimede_eureka", output);
		Assert.DoesNotContain("score = 1", output);
		Assert.Contains("[4.04] loaded Jesus", output);
	}

	[Fact]
	public void ArchimedeSinksThenTimeRunsOut()
	{
		var output = Play("load Archimede", "wait 5", "show corps_archimede_couche", "wait 18");
		Assert.Contains("show corps_archimede_couche: active True, position (0.00, -0.10, 0.00)", output);
		Assert.Contains("trans: trigger end", output);
		Assert.Contains("[22.52] loaded Jesus", output);
	}

	[Fact]
	public void RockRolledPastTheMarkScores()
	{
		var output = Play("load Jesus", "down pierre", "mouse -8 -1", "wait 8");
		Assert.Contains("[1.90] score = 1", output);
		Assert.Contains("Jesus: trigger canMove", output);
		Assert.Contains("Jesus: colour RGBA(1, 1, 1, 0)", output);
		Assert.Contains("[6.94] loaded Arthur", output);
	}

	[Fact]
	public void ContactKillsJesus()
	{
		var output = Play("load Jesus", "touch rocher Jesus", "wait 4");
		Assert.Contains("Wasted: text \"WASTED\"", output);
		Assert.Contains("Jesus: particles on", output);
		Assert.Contains("[3.04] loaded Arthur", output);
		Assert.DoesNotContain("score = 1", output);
	}

	[Fact]
	public void ArthurWonRoundLightsAndDropsAGift()
	{
		var output = Play("load Arthur", "wait 4.1", "key Q E");
		Assert.Contains("[4.02] Order: text \"Q+E\"", output);
		Assert.Contains("Light1: sprite light_on", output);
		Assert.Contains("Gift1(Clone): created", output);
	}

	[Theory]
	[InlineData(3, "Win")]
	[InlineData(2, "Sad")]
	public void ArthurThreeWinsOfFiveGiveWin(int wins, string ending)
	{
		var rounds = new[] {
			new[] { "key Q E", "release Q E" },
			new[] { "key Space W", "release Space W" },
			new[] { "key S D", "release S D", "key F", "release F" },
		};
		// Takes the first "wins" rounds, each followed by a 3.1 s wait, then waits 30 s so the
		// rest run out. For wins = 2 that is load, wait 4.1, key Q E, release Q E, wait 3.1, key
		// Space W, release Space W, wait 3.1, wait 30.
		var commands = new[] { "load Arthur", "wait 4.1" }.Concat(rounds.Take(wins).SelectMany(r => r.Concat(new[] { "wait 3.1" }))).Concat(new[] { "wait 30" });
		var output = Play(commands.ToArray());
		Assert.Contains("Arthur: trigger " + ending, output);
		Assert.Contains("loaded Newton", output);
	}

	[Fact]
	public void ArthurRoundLostHalfwayCarriesNothingOver()
	{
		// Only Q of the Q+E order is pressed, then the wait runs past the round. The lost round
		// plays at 6.54, and no "points" line may appear.
		var output = Play("load Arthur", "wait 4.1", "key Q", "release Q", "wait 5.5", "key W", "wait 1");
		Assert.Contains("[6.54] Manager: plays round_lost", output);
		Assert.DoesNotContain("points", output);
	}

	[Fact]
	public void ArthurTwoStepRoundNeedsBothKeysReleased()
	{
		// The third order, "S+D  F", needs both S and D released before F. Here D stays held, so
		// the round is lost at 18.10 and no light turns on.
		var output = Play("load Arthur", "wait 15.2", "key S D", "release S", "key F", "wait 3");
		Assert.Contains("[15.06] Order: text \"S+D  F\"", output);
		Assert.Contains("[18.10] Manager: plays round_lost", output);
		Assert.DoesNotContain("Light1", output);
	}

	[Theory]
	[InlineData("Apple", "Happy", true)]
	[InlineData("GenericObject(Clone)", "Sad", false)]
	public void NewtonScoresOnlyForTheApple(string falling, string mood, bool scores)
	{
		var output = Play("load Newton", "wait 1", "touch " + falling + " Newton", "wait 12");
		// Splitting on the phrase gives one more piece than there are matches, hence the minus
		// one. Fifteen objects are spawned whether or not the apple is the one that hits.
		Assert.Equal(15, output.Split("GenericObject(Clone): created").Length - 1);
		Assert.Contains("Newton: trigger " + mood, output);
		Assert.Equal(scores, output.Contains("score = 1"));
		Assert.Contains("loaded Hitler", output);
	}

	[Fact]
	public void HitlerGrowsOnHoverAndClickLeadsToDegaulle()
	{
		var output = Play("load Hitler", "enter Adolf", "wait 0.5", "show Adolf", "exit Adolf", "wait 0.5", "show Adolf", "click Adolf", "wait 8.1");
		Assert.Contains("show Adolf: active True, position (0.00, 0.00, 0.00), scale 1.26", output);
		Assert.Contains("show Adolf: active True, position (0.00, 0.00, 0.00), scale 1.00", output);
		Assert.Contains("[1.12] GunAdolf: hidden", output);
		Assert.Contains("[1.92] Sound: plays finish", output);
		Assert.Contains("[9.14] loaded Degaulle", output);
	}

	[Fact]
	public void DegaulleFiveAnswersLeadToBadEndOnALowScore()
	{
		var output = Play(new[] { "load Degaulle" }.Concat(Answers("Oui", "Oui", "Non", "Oui", "Oui")).Concat(new[] { "wait 6" }).ToArray());
		Assert.Contains("Degaulle/Bulle/Fond: sprite fond4", output);
		Assert.Contains("marianne: shown", output);
		Assert.Contains("score = 1", output);
		Assert.Contains("loaded BadEnd", output);
	}

	[Fact]
	public void DegaulleIgnoresAnAnswerWhileAReplyPlays()
	{
		var output = Play("load Degaulle", "click Oui", "click Non", "wait 1");
		// Assert.Single passes only when exactly one printed line holds "log:". So the Non clicked
		// during the Oui reply must leave no trace.
		Assert.Single(output.Split('\n'), l => l.Contains("log:"));
	}

	[Fact]
	public void WholeGameWellPlayedEndsGood()
	{
		// Plays every level in order from the menu with winning inputs. The last line of the first
		// row scores Roue, and the question answers end it. Five points, one per scored level,
		// lead to the good ending.
		var output = Play(new[] {
			"call Intro newGame", "touch roue carre", "wait 6",
			"hit savon tete_archimede", "hit bateau collider_eau", "wait 9",
			"down pierre", "mouse -8 -1", "wait 8", "up",
			"wait 37",
			"wait 1", "touch Apple Newton", "wait 12",
			"click Adolf", "wait 8.1",
		}.Concat(Answers("Oui", "Oui", "Oui", "Oui", "Oui")).Concat(new[] { "wait 6" }).ToArray());
		Assert.Contains("loaded Newton", output);
		Assert.Contains("score = 5", output);
		Assert.Contains("loaded GoodEnd", output);
	}

	[Fact]
	public void EndingResetsTheScoreAndDoubleClickReturnsToStart()
	{
		// On Credits, a double click after a second returns to Start at 1.08. The score reset at
		// 0.00 shows that loading an ending clears it.
		var output = Play("load Credits", "wait 1", "click", "click");
		Assert.Contains("[0.02] score = 0", output);
		Assert.Contains("[0.52] Music: plays credits_music", output);
		Assert.Contains("[1.08] loaded Start", output);
	}

	[Fact]
	public void ClickableSwapsTheCursorWhileTheButtonIsHeld()
	{
		// "down" and "up" are separate frames here. The pressed cursor shows at 0.12 and the
		// normal one returns a frame later, at 0.14.
		var output = Play("load Roue", "wait 0.1", "down", "up");
		Assert.Contains("[0.12] cursor cursor_pressed", output);
		Assert.Contains("[0.14] cursor cursor", output);
	}

	[Fact]
	public void ClignoterBlinksEveryDeltaTime()
	{
		var output = Play("load Archimede", "wait 1.1");
		Assert.Contains("[0.50] archi_zzzzzz: renderer off", output);
		Assert.Contains("[1.00] archi_zzzzzz: renderer on", output);
	}

	[Fact]
	public void DragableFollowsThePointerWhileHeld()
	{
		// The pointer moves to (3, 3) after the release, yet the soap keeps (1, 2). Following
		// stops once the button is up.
		var output = Play("load Archimede", "down savon", "mouse 1 2", "up", "mouse 3 3", "show savon");
		Assert.Contains("show savon: active True, position (1.00, 2.00, 0.00)", output);
	}

	[Fact]
	public void FallOnClickFreesTheBody()
	{
		var output = Play("load Roue", "show roue", "click roue", "show roue");
		Assert.Contains("kinematic True", output);
		Assert.Contains("kinematic False", output);
	}

	[Fact]
	public void KillOnClickDestroysTheObject()
	{
		Assert.Contains("caillou: destroyed", Play("load Roue", "click caillou"));
	}

	[Fact]
	public void MonolitheHidesTheSceneFor3s()
	{
		// The monolith hides the scene, starts particles and stops the ambient sound in the same
		// frame. Three seconds later, at 3.02, all of it comes back.
		var output = Play("load Roue", "down monolithe", "wait 3.1");
		Assert.Contains("[0.02] scene: hidden", output);
		Assert.Contains("[0.02] monolithe: particles on", output);
		Assert.Contains("[0.02] ambient: sound stopped", output);
		Assert.Contains("[3.02] scene: shown", output);
		Assert.Contains("[3.02] ambient: plays ambient", output);
	}

	[Fact]
	public void MoveCamOnClickMovesTheCamera()
	{
		Assert.Contains("Main Camera: trigger Move", Play("load Roue", "click panneau"));
	}

	[Fact]
	public void TestClickTurnsTheFlowerRed()
	{
		Assert.Contains("fleur: material colour RGBA(1, 0, 0, 1)", Play("load Roue", "click fleur"));
	}
}
