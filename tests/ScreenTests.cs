/*
 * Drives each screen through a UnityPlayer and checks the draw lines of single frames: Draw
 * captures one RunFrame's output as text, and After and Starting pick lines and numbers out of it.
 * Each test builds its own UnityPlayer, whose constructor sets a 1024 by 600 screen and game time
 * 0, so expected pixels are screen fractions times those sizes and times count from the test's
 * start.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's time, input and output are static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each screen driven as the start in example/ drives it, checked by what it draws.
/// </summary>
public class ScreenTests
{
	/// <summary>
	/// Runs one frame ms later and returns its draw calls, a line each.
	/// </summary>
	public static string[] Draw(UnityPlayer player, int ms = UnityPlayer.FRAME_MS)
	{
		StringWriter output = new StringWriter();
		GUI.output = output;
		player.RunFrame(ms);
		GUI.output = null;
		return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}
	
	/// <summary>
	/// The number after word in a draw line, such as the rotation after "rot" or the left edge after
	/// "at (".
	/// </summary>
	static float After(string line, string word, int skip = 0)
	{
		// Text after the first match of word, split on spaces, commas and brackets; skip picks the
		// number, so for "X at (0, 600, 1024, 600)" skip 2 after "at (" gives the width 1024.
		string[] numbers = line.Substring(line.IndexOf(word) + word.Length).Split(new char[] { ' ', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
		return float.Parse(numbers[skip], CultureInfo.InvariantCulture);
	}
	
	static string[] Starting(string[] lines, string start)
	{
		// A prefix match, so "gfxPlayer" also takes "gfxPlayerFist" lines.
		return lines.Where(line => line.StartsWith(start)).ToArray();
	}
	
	[Fact]
	public void LobbyFirstClickSlidesTheStartScreenDownAndTheButtonsIn()
	{
		UnityPlayer player = new UnityPlayer(new MineralMadnessLobby());
		Assert.StartsWith("GfxLobbyStartScreen at (0, 0, 1024, 600)", Starting(Draw(player), "GfxLobbyStartScreen")[0]);
		
		player.Click();
		player.Wait(2500);
		string[] lines = Draw(player);
		
		// Its middle at y 1.5 of the screen; the buttons' middles at x 0.7, their labels on them.
		Assert.StartsWith("GfxLobbyStartScreen at (0, 600, 1024, 600)", Starting(lines, "GfxLobbyStartScreen")[0]);
		string[] buttons = Starting(lines, "GfxLobbyButtonAtlas").Where(line => line.Contains("uv (0, 0.71")).ToArray();
		Assert.Equal(4, buttons.Length);
		// Left edge plus half the width is the middle: 0.7 of 1024 is 716.8 pixels.
		Assert.All(buttons, line => Assert.Equal(0.7f * 1024f, After(line, "at (") + (After(line, "at (", 2) / 2f), 0.01f));
		Assert.Equal(new string[] { "STORY", "ARCADE", "PUZZLE", "OPTIONS" }, Starting(lines, "label").Select(line => line.Split('"')[1]));
	}
	
	[Fact]
	public void LobbyButtonUnderThePointerGrowsTurnsYellowAndTakesTheOverlay()
	{
		UnityPlayer player = new UnityPlayer(new MineralMadnessLobby());
		player.Click();
		player.Wait(2500);
		// This y counts from the top: 0.37 of 600 is 222, stored as 378 from the bottom and read
		// back as the fraction 0.37, over the second button.
		player.Move(0.7f * 1024f, 0.37f * 600f);
		string[] lines = Draw(player);
		
		string[] buttons = Starting(lines, "GfxLobbyButtonAtlas").Where(line => line.Contains("uv (0, 0.71")).ToArray();
		// Only the hovered button is wider: 389.4 is 354 times 1.1.
		Assert.Equal(new float[] { 354f, 389.4f, 354f, 354f }, buttons.Select(line => After(line, "at (", 2)));
		string grey = "(0.75, 0.75, 0.75, 1)";
		Assert.Equal(new string[] { grey, "(1, 1, 0, 1)", grey, grey }, Starting(lines, "label").Select(line => line.Split(" color ")[1]));
		
		// The overlay must match the hovered button's name and rectangle, the text before " uv ",
		// and be opaque.
		string overlay = Starting(lines, "GfxLobbyButtonAtlas").Single(line => line.Contains("uv (0, 0.42"));
		Assert.StartsWith(buttons[1].Split(" uv ")[0], overlay);
		Assert.EndsWith("color (1, 1, 1, 1)", overlay);
		
		Assert.EndsWith("color (1, 1, 1, 0.25)", Starting(lines, "GfxLobbyExitButton")[0]);
		// Near the bottom-left corner, fractions about 0.03 and 0.95, where the exit button lights
		// and the overlay fades out.
		player.Move(30f, 570f);
		lines = Draw(player);
		Assert.EndsWith("color (1, 1, 1, 1)", Starting(lines, "GfxLobbyExitButton")[0]);
		Assert.EndsWith("color (1, 1, 1, 0)", Starting(lines, "GfxLobbyButtonAtlas").Single(line => line.Contains("uv (0, 0.42")));
	}
	
	[Fact]
	public void LobbyExitButtonQuitsOnlyOnceTheStartScreenIsGone()
	{
		int quits = 0;
		Action onQuit = () => ++quits;
		Application.quitting += onQuit;
		try
		{
			UnityPlayer player = new UnityPlayer(new MineralMadnessLobby());
			player.Move(30f, 570f);
			// This click falls while the start screen is still up, and the assert below shows it
			// does not quit.
			player.Click();
			player.Wait(2500);
			Assert.Equal(0, quits);
			
			player.Click();
			player.Wait(20);
			Assert.Equal(1, quits);
		}
		finally
		{
			// Application.quitting is static, so the handler is removed here and no later test
			// counts into it.
			Application.quitting -= onQuit;
		}
	}
	
	[Fact]
	public void ArcadeDealsAQuarterTurnedBoardThatGrowsInAQuarterSecond()
	{
		UnityPlayer player = new UnityPlayer(new ArcadeMode());
		
		string[] tiles = Starting(Draw(player), "GfxTile");
		Assert.Equal(121, tiles.Length);
		Assert.All(tiles, line => Assert.Contains(After(line, "rot"), new float[] { 0f, 90f, 180f, 270f }));
		// The first frame, at 20 ms, expects 20/250 of the full 51.2-pixel width, 4.096 pixels.
		Assert.All(tiles, line => Assert.Equal(51.2f * 20f / 250f, After(line, "at (", 2), 0.01f));
		
		// Wait takes time to 250 ms and the next Draw to 270, past the end of the growth, so each
		// tile is at full width.
		player.Wait(230);
		Assert.All(Starting(Draw(player), "GfxTile"), line => Assert.Equal(51.2f, After(line, "at (", 2)));
	}
	
	[Fact]
	public void ArcadeClickTurnsATileAQuarterTurnAndNotWhileItTurnsOrOnASeam()
	{
		UnityPlayer player = new UnityPlayer(new ArcadeMode());
		player.Wait(300);
		float rotation = After(Starting(Draw(player), "GfxTile")[0], "rot");
		
		// The seam between the first two tiles of the top row.
		player.Move(0.175f * 1024f, 0.0472222222f * 600f);
		player.Click();
		player.Wait(200);
		Assert.Equal(rotation, After(Starting(Draw(player), "GfxTile")[0], "rot"));
		
		// Eight turns from any quarter reach 360 twice: each starts from -90 and ends on 0.
		player.Move(0.15f * 1024f, 0.0472222222f * 600f);
		for(int turn = 0; turn < 8; ++turn)
		{
			float from = (rotation + 90f == 360f) ? -90f : rotation;
			float to = (rotation + 90f == 360f) ? 0f : rotation + 90f;
			
			player.Click();
			player.Wait(20);
			player.Click();
			player.Wait(60);
			// The turn starts in the first click's frame, 20 ms in; the second click lands during
			// it, and Draw runs at 100 ms, 80 ms into the 150 ms turn.
			Assert.Equal(from + ((to - from) * 80f / 150f), After(Starting(Draw(player), "GfxTile")[0], "rot"), 0.01f);
			
			// Draw now runs 200 ms after the turn began, past its 150 ms, so the rotation sits
			// exactly on to.
			player.Wait(100);
			rotation = After(Starting(Draw(player), "GfxTile")[0], "rot");
			Assert.Equal(to, rotation);
		}
	}
	
	[Fact]
	public void SpeedTilesPlayFramesZeroToFiveAtEightFramesASecondInStep()
	{
		UnityPlayer player = new UnityPlayer(new ArcadeMode());
		string[] frames = { "uv (0, 0.67,", "uv (0.5, 0.67,", "uv (0, 0.33,", "uv (0.5, 0.33,", "uv (0, 0,", "uv (0.5, 0,", "uv (0, 0.67," };
		
		// 124 ms shows frame 0; every 126 ms after it, 125 ms and a little, shows the next.
		for(int frame = 0; frame < frames.Length; ++frame)
		{
			// Draws come at 124, 250, 376, 502, 628, 754 and 880 ms; the last wraps back to frame
			// 0 after frame 5, and every speed tile shows the same frame.
			string[] speedTiles = Starting(Draw(player, frame == 0 ? 124 : 126), "GfxTileSpeedAnim");
			Assert.NotEmpty(speedTiles);
			Assert.All(speedTiles, line => Assert.Contains(frames[frame], line));
		}
	}
	
	[Fact]
	public void RockPaperScissorsButtonShakesTheFistsThenShowsBothHandsAtFourSeconds()
	{
		UnityPlayer player = new UnityPlayer(new RockPaperScissors());
		player.Move(400f, 300f);
		player.Click();
		Assert.Equal(3, Starting(Draw(player), "gfxChoseMoveButtons").Length);
		
		// The middle button, paper.
		player.Move(512f, 300f);
		player.Click();
		player.Wait(20);
		string[] lines = Draw(player);
		Assert.Empty(Starting(lines, "gfxChoseMoveButtons"));
		Assert.True(After(Starting(lines, "gfxPlayerFist")[0], "at (", 1) < 246.67f);
		
		// Earlier draws ran at 20 and 60 ms; this wait brings the next Draw to 4040 ms, past four
		// seconds.
		player.Wait(3960);
		lines = Draw(player);
		// The last comma-separated piece of each line is its alpha, such as "0)" trimmed to "0";
		// only the third gfxPlayer line is opaque.
		Assert.Equal(new string[] { "0", "0", "1", "0" }, Starting(lines, "gfxPlayer").Select(line => line.Split(", ")[^1].TrimEnd(')')));
		Assert.EndsWith("color (1, 1, 1, 0)", Starting(lines, "gfxComputerFist")[0]);
		Assert.Single(Starting(lines, "gfxComputer"), line => line.EndsWith("color (1, 1, 1, 1)"));
	}
}
