using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: creates a screen's component, hands each public Texture2D field a
/// blank placeholder named after the field, as the scene would, then runs frames with time and
/// mouse input from commands read on standard input, and prints what is drawn.
/// </summary>
public class UnityPlayer
{
	public const int FRAME_MS = 20;
	
	protected Base2DGame m_pGame;
	protected int m_iTimeMS;
	protected bool m_bClick;
	
	public UnityPlayer(Base2DGame gameIn)
	{
		m_pGame = gameIn;
		
		foreach(FieldInfo field in m_pGame.GetType().GetFields())
		{
			if(field.FieldType == typeof(Texture2D))
			{
				Texture2D texture = new Texture2D(1, 1);
				texture.name = field.Name;
				field.SetValue(m_pGame, texture);
			}
		}
		
		// What the 800x600 guide drawn at 0.78125 x 1 implies.
		Screen.width = 1024;
		Screen.height = 600;
		Time.time = 0f;
		Input.SetMouseButtonUp(0, false);
		
		m_pGame.Start();
	}
	
	/// <summary>
	/// The pointer to pixel x, y counted from the window's top-left.
	/// </summary>
	public void Move(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
	}
	
	/// <summary>
	/// The left button is released at the pointer in the next frame.
	/// </summary>
	public void Click()
	{
		m_bClick = true;
	}
	
	/// <summary>
	/// Game time runs ms milliseconds in frames of FRAME_MS.
	/// </summary>
	public void Wait(int ms)
	{
		for(int elapsed = 0; elapsed < ms; elapsed += FRAME_MS)
		{
			RunFrame(Math.Min(FRAME_MS, ms - elapsed));
		}
	}
	
	/// <summary>
	/// Game time runs ms milliseconds, then Update and OnGUI run once.
	/// </summary>
	public void RunFrame(int ms)
	{
		m_iTimeMS += ms;
		Time.time = m_iTimeMS / 1000f;
		Input.SetMouseButtonUp(0, m_bClick);
		m_bClick = false;
		
		m_pGame.Update();
		m_pGame.OnGUI();
		
		Input.SetMouseButtonUp(0, false);
	}
	
	public static int Main(string[] args)
	{
		Base2DGame game = null;
		
		switch(args.Length == 1 ? args[0] : String.Empty)
		{
			case "lobby":	game = new MineralMadnessLobby();	break;
			case "arcade":	game = new ArcadeMode();			break;
			case "rps":		game = new RockPaperScissors();		break;
		}
		
		if(game == null)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- lobby|arcade|rps");
			Console.Error.WriteLine("then commands on standard input: move X Y, click, wait MS, draw");
			return 2;
		}
		
		bool bQuit = false;
		Application.quitting += () => bQuit = true;
		
		UnityPlayer player = new UnityPlayer(game);
		string line;
		
		while(!bQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			
			if(words.Length == 3 && words[0] == "move")
			{
				player.Move(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			}
			else if(words.Length == 1 && words[0] == "click")
			{
				player.Click();
			}
			else if(words.Length == 2 && words[0] == "wait")
			{
				player.Wait(int.Parse(words[1], CultureInfo.InvariantCulture));
			}
			else if(words.Length == 1 && words[0] == "draw")
			{
				GUI.output = Console.Out;
				player.RunFrame(FRAME_MS);
				GUI.output = null;
			}
			else if(words.Length > 0)
			{
				Console.WriteLine("unknown command: " + line);
			}
		}
		
		Console.WriteLine(bQuit ? "Application.Quit: the run ends." : "End of input: the run ends.");
		return 0;
	}
}
