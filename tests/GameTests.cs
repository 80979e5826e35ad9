// One short test a job, each driving the game through the example's start command and scene
// tables with a script of taps and drags from scripts/.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Each journey extends the one before it, so pool first replays reception and washroom. Every
	/// Play call starts a fresh game process, so a later scene can only be reached by scripting the
	/// whole way from the menu.
	/// </summary>
	static readonly string[] reception = { "click play", "reception1.txt", "reception2.txt", "reception3.txt" };
	static readonly string[] washroom = reception.Concat(new[] { "washroom1.txt", "washroom2.txt", "washroom3.txt" }).ToArray();
	static readonly string[] pool = washroom.Concat(new[] { "pool1.txt", "pool2.txt", "pool3.txt" }).ToArray();

	/// <summary>Runs the start command on a script of files from scripts/ and command lines; returns
	/// what the game printed.</summary>
	static string Play(params string[] parts)
	{
		// A part ending in ".txt" is replaced by that file's text from the scripts folder beside
		// the test assembly. Any other part is passed as a literal command line. The trailing
		// newline ends the last command as well.
		string script = string.Join("\n", parts.Select(part => part.EndsWith(".txt")
			? File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scripts", part)) : part)) + "\n";
		// The game runs under DOTNET_HOST_PATH when that variable is set, and under "dotnet" from
		// the path otherwise, with example.dll taken from the test output directory.
		ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
			Path.Combine(AppContext.BaseDirectory, "example.dll"))
		{ RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process game = Process.Start(start))
		{
			// Reading standard output asynchronously before writing the script keeps the game from
			// blocking on a full output pipe while this side is still writing or waiting for exit.
			Task<string> output = game.StandardOutput.ReadToEndAsync();
			game.StandardInput.Write(script);
			// Closing standard input marks the end of the script, and WaitForExit below depends on
			// the game stopping once its input runs out.
			game.StandardInput.Close();
			game.WaitForExit();
			// Carriage returns are stripped so the assertions can compare against text built with
			// "\n" alone, whatever line endings the platform writes.
			return output.Result.Replace("\r", "");
		}
	}

	/// <summary>The lines that show printed for the object, in order.</summary>
	static string[] Shown(string output, string name)
	{
		// The space after the name keeps, for example, "tile1" from matching a "tile10 position"
		// line. The matches stay in output order, so index 0 is the first show of that object and
		// index 1 the second.
		return output.Split('\n').Where(line => line.StartsWith(name + " position ")).ToArray();
	}

	static string[] Then(string[] script, params string[] more)
	{
		return script.Concat(more).ToArray();
	}

	[Fact]
	public void Start_PlaysTheLogoThenBringsTheMenuInWithMusic()
	{
		// The logo is shown at the start and again one second later. The menu is shown before and
		// after a further 4.5 seconds, so each pair of assertions compares an object before and
		// after its tween.
		string output = Play("show LogoObject", "wait 1", "show LogoObject", "show MainMenu", "wait 4.5",
			"show MainMenu", "show title", "show play", "show rate", "show bg_sound");
		Assert.Contains("scale (0.00, 0.00,", Shown(output, "LogoObject")[0]);
		Assert.Contains("scale (1.00, 1.00,", Shown(output, "LogoObject")[1]);
		Assert.Contains("position (0.00, 10.00,", Shown(output, "MainMenu")[0]);
		Assert.Contains("position (0.00, 0.00,", Shown(output, "MainMenu")[1]);
		Assert.Contains("local (1.66, 0.89,", Shown(output, "title")[0]);
		Assert.Contains("iTween", Shown(output, "title")[0]);
		Assert.Contains("local (3.31, -1.41,", Shown(output, "play")[0]);
		Assert.Contains("local (2.80, -2.42,", Shown(output, "rate")[0]);
		Assert.EndsWith("playing AudioSource", Shown(output, "bg_sound")[0]);
	}

	[Fact]
	public void MenuPlay_StartsTheReception()
	{
		// Nothing is shown here, so the whole output must be exactly the three scene lines in this
		// order.
		Assert.Equal("scene 0\nscene 1\nscene 2\n", Play("click play", "wait 0.1"));
	}

	[Fact]
	public void MenuRate_ReachesTheAdManager()
	{
		Assert.Equal("scene 0\nads: RateUs\n", Play("wait 6", "click rate"));
	}

	[Fact]
	public void Reception_PlaysFromStartToNext()
	{
		// Take(2) keeps "click play" and reception1.txt, so the dustbin is shown before
		// reception2.txt runs and the Arrow before reception3.txt. The frame2 and next lines come
		// from show commands inside the script files.
		string output = Play(Then(reception.Take(2).ToArray(), "show dustbin", "reception2.txt", "show Arrow", "reception3.txt"));
		Assert.Contains("children 12", Shown(output, "dustbin")[0]);
		Assert.Contains("position (3.41,", Shown(output, "Arrow")[0]);
		Assert.Contains("scale (0.00, 0.00,", Shown(output, "frame2")[0]);
		Assert.Contains("LeftArrowEffect", Shown(output, "next")[0]);
		Assert.EndsWith("scene 1\nscene 3\n", output);
	}

	[Fact]
	public void Reception_TapDuringASpinLeavesTheFirstObjectItsFinish()
	{
		string output = Play("click play", "reception1.txt", "click other1", "click other2", "wait 0.3",
			"click other2", "wait 0.3", "click other3", "wait 0.3", "show Arrow");
		Assert.Contains("alpha 1.00", Shown(output, "Arrow")[0]);
		Assert.Contains("position (3.41,", Shown(output, "Arrow")[0]);
	}

	[Fact]
	public void Reception_MissedDropPutsTheItemBack()
	{
		string output = Play("click play", "wait 1.5", "drag item1 0,0", "show item1", "show dustbin");
		Assert.Contains("position (-1.80, -2.50,", Shown(output, "item1")[0]);
		// The trailing space after "children 1" stops a count such as 12 from also matching.
		Assert.Contains("children 1 ", Shown(output, "dustbin")[0]);
	}

	[Fact]
	public void Washroom_PlaysFromStartToNext()
	{
		string output = Play(washroom);
		Assert.Contains("ads: ShowUnityAd", output);
		Assert.Contains("LeftArrowEffect", Shown(output, "next")[0]);
		Assert.EndsWith("scene 1\nscene 4\n", output);
	}

	[Fact]
	public void Washroom_Crack2StaysLockedUntilCrack1IsSprayed()
	{
		string output = Play(Then(reception, "washroom1.txt", "drag tool2 crack2", "wait 0.5", "show tool2", "show crack2",
			"washroom2.txt", "show crack2"));
		Assert.Contains("position (2.98, -1.90,", Shown(output, "tool2")[0]);
		Assert.Contains("BoxCollider", Shown(output, "crack2")[0]);
		// The same object is shown twice, before and after washroom2.txt, so index 1 is the state
		// after crack1 has been sprayed.
		Assert.DoesNotContain("BoxCollider", Shown(output, "crack2")[1]);
	}

	[Fact]
	public void Pool_PlaysToItsEndButtons()
	{
		string output = Play(Then(washroom, "pool1.txt", "show dustbin", "show water1", "pool2.txt", "pool3.txt",
			"show home", "show replay", "show rate"));
		// The whole printed line is compared here, so any change in the show format breaks this
		// assertion.
		Assert.Contains("position (0.23, -5.11, 0.00) local (0.23, -5.11, 0.00) scale (1.00, 1.00, 1.00) rotation 0.00 alpha 1.00 order 0 parent - children 13", Shown(output, "dustbin")[0]);
		Assert.Contains("alpha -0.00", Shown(output, "water1")[0]);
		Assert.Contains("position (2.07, 1.59,", Shown(output, "home")[0]);
		Assert.Contains("position (2.97, 0.72,", Shown(output, "replay")[0]);
		Assert.Contains("position (3.74, -0.07,", Shown(output, "rate")[0]);
		Assert.Contains("ads: ShowChartboost", output);
	}

	[Fact]
	public void Pool_EndButtonsGoHomeWithoutTheLogoReplayAndRate()
	{
		string home = Play(Then(pool, "click rate", "click home", "wait 0.1", "show LogoObject", "show MainMenu"));
		// Only the text printed before the first LogoObject show line is checked, so the RateUs
		// line and then scene 0 must be the last two lines printed before it.
		Assert.EndsWith("ads: RateUs\nscene 0\n", home.Substring(0, home.IndexOf("LogoObject position")));
		Assert.Contains("scale (0.00, 0.00,", Shown(home, "LogoObject")[0]);
		Assert.Contains("position (0.00, 0.00,", Shown(home, "MainMenu")[0]);
		// The replay path runs in its own fresh game, so its output ends with the scene lines of a
		// new reception.
		Assert.EndsWith("ads: ShowChartboost\nscene 1\nscene 2\n", Play(Then(pool, "click replay", "wait 0.1")));
	}

	[Fact]
	public void Pool_TileLetGoOnAFilledCrackStaysDraggable()
	{
		string output = Play(Then(washroom, "pool1.txt", "pool2.txt", "drag tile1 crack1", "wait 1.5", "drag tile2 crack1",
			"show tile2", "drag tile2 crack2", "wait 1.5", "drag tile3 crack3", "wait 1.5", "drag tile4 crack4", "wait 3"));
		Assert.Contains("position (0.00, -2.28,", Shown(output, "tile2")[0]);
		Assert.Contains("s2_drag", Shown(output, "tile2")[0]);
		Assert.Contains("ads: ShowChartboost", output);
	}
}
