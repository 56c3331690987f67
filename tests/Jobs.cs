/*
 * xUnit tests that load each scene through Engine, drive it with taps, held keys and button
 * clicks, and check what the game shows and stores: ball colours, texts, lives, time scale and
 * saved scores. Scenes are opened and inspected through the helpers imported from Play, and game
 * time moves only when a test runs frames, 50 of them to a second at time scale 1. The two network
 * tests put a real peer or the score server on the loopback interface and read what the game
 * sends.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Play;

public class Jobs
{
	[Fact]
	public void MenuButtonLoadsTheFirstLevel ()
	{
		Open ("Menu");
		Click ("Level 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("Infinite Flush", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("Infinite Flush")]
	[InlineData ("Crazy Flush")]
	public void BallsTakeOneOfEightColoursBombPartsOnBlackAndAreMatchedAgainstTheTarget (string scene)
	{
		Open (scene);
		// The third clause calls NextTick and then runs one frame before each next check, so eight
		// successive ticks are checked.
		for (int tick = 0; tick < 8; tick++, NextTick (), Engine.Frame ())
			foreach (GameObject ball in Balls) {
				Color colour = Colour (ball);
				Assert.Contains (colour, colours.Values);
				// A bomb is a black ball: its two child parts are shown exactly when the ball is
				// black.
				Assert.Equal (colour == Color.black, Renderer (ball.transform.Find ("BombTop").gameObject).enabled);
				Assert.Equal (colour == Color.black, Renderer (ball.transform.Find ("BombWick").gameObject).enabled);
				Assert.Equal (colour == Target, ((Galleggiamento)ball.GetComponent (typeof(Galleggiamento))).IsTarget);
			}
	}

	[Fact]
	public void EveryThreeSecondsTheUpperBallsAreRecolouredAndASpellTurnsAllBlackUntilTheNextTick ()
	{
		Open ("Infinite Flush");
		NextTick ();
		Engine.Frame ();
		bool recoloured = false;
		for (int tick = 0; ; tick++) {
			Assert.True (tick < 100, "no all-black spell");
			Color[] before = Balls.Select (Colour).ToArray ();
			NextTick ();
			GameObject[] balls = Balls.ToArray ();
			for (int i = 0; i < balls.Length; i++)
				if (Y (balls [i]) <= 5)
					Assert.Equal (before [i], Colour (balls [i]));
				else
					recoloured |= before [i] != Colour (balls [i]);
			Engine.Frame ();
			if (Balls.All (b => Colour (b) == Color.black)) {
				// 148 frames plus the one just run make 149, one short of the 150 fixed steps (3
				// s) between ticks, so black must hold up to the next tick.
				Frames (148);
				Assert.All (Balls, b => Assert.Equal (Color.black, Colour (b)));
				NextTick ();
				// Once the next tick has passed, some upper ball has a colour again.
				Assert.Contains (Balls, b => Y (b) > 5 && Colour (b) != Color.black);
				break;
			}
		}
		Assert.True (recoloured);
	}

	[Fact]
	public void TapsScoreTargetsAndLoseOnWrongColoursAtTheSurfaceOnly ()
	{
		Open ("Infinite Flush");
		GameObject target = Ball (b => Y (b) >= 6.6f && Colour (b) == Target);
		// 50 minus timer.ellapsed, truncated: 0.3 s gone gives 50 points.
		int points = (int)(50 - timer.ellapsed);
		// A frame that takes two fixed steps still counts the tap once.
		Time.timeScale = 2;
		Tap (target);
		Assert.Equal (points, Score);
		// A wrong colour at the surface that is not black costs 20.
		Tap (Ball (b => Y (b) >= 6.6f && Colour (b) != Target && Colour (b) != Color.black));
		Assert.Equal (points - 20, Score);
		// A target below 6.6 scores nothing; the tap at (648, 40) lands at the bottom centre of
		// the screen, where no ball is, and scores nothing either.
		Tap (Ball (b => Y (b) < 6.6f && Colour (b) == Target));
		Input.Tap (648, 40);
		Engine.Frame ();
		Assert.Equal (points - 20, Score);
		// With 30 s more gone the target pays about 50 − 30 = 20, which makes up the 20 lost,
		// bringing the score back to points.
		Frames (50 * 30);
		Tap (Ball (b => Y (b) >= 6.6f && Colour (b) == Target));
		Assert.Equal (points, Score);
	}

	[Fact]
	public void BombTapsHalfASecondApartTakeTheLivesAndTheThirdEndsTheRound ()
	{
		Open ("Frenzy Flush");
		GameObject bomb = Ball (b => Colour (b) == Color.black);
		foreach (string life in new[] { "life3", "life2", "life1" }) {
			Assert.NotNull (GameObject.Find (life));
			Tap (bomb);
			Assert.Null (GameObject.Find (life));
			// 26 frames are 0.52 s, just over the half second between bomb taps.
			Frames (26);
		}
		Assert.True (Shown ("finish"));
		Assert.Single (Engine.objects, o => o.name == "retry(Clone)");
		Assert.Equal (0, Time.timeScale);
		string clock = Text ("clock");
		// At time scale 0 the round clock stands still through 100 frames.
		Frames (100);
		Assert.Equal (clock, Text ("clock"));
		Assert.Equal (Color.yellow, Colour (GameObject.Find ("score")));
		Assert.Equal (Color.yellow, Colour (GameObject.Find ("time")));
	}

	[Fact]
	public void RetryStartsANewRound ()
	{
		Open ("Frenzy Flush");
		Tap (Ball (b => Y (b) >= 6.6f && Colour (b) == Target));
		// 92 s run past the 1:30 round clock, so the round ends and the retry clone appears.
		Frames (50 * 92);
		Tap (GameObject.Find ("retry(Clone)"));
		Frames (2);
		Assert.Equal ("score: 0", Text ("score"));
		Assert.Equal ("time: 1:30", Text ("clock"));
		Assert.False (Shown ("finish"));
		Assert.All (new[] { "life1", "life2", "life3" }, life => Assert.NotNull (GameObject.Find (life)));
		// One second at time scale 1 after the retry takes the clock from 1:30 to 1:29.
		Frames (50);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("time: 1:29", Text ("clock"));
	}

	[Fact]
	public void TargetTextShowsTheTargetInItsColourWithItsCountdownAndIsRedrawnAtZero ()
	{
		Open ("Infinite Flush", 2);
		Assert.Equal (Target, Colour (GameObject.Find ("target")));
		Assert.Equal (Target, Colour (GameObject.Find ("target countdown")));
		Assert.Equal ("1:30", Text ("target countdown"));
		string first = Text ("target");
		// 31 s after 1:30 leaves 0:59.
		Frames (50 * 31);
		Assert.Equal ("0:59", Text ("target countdown"));
		for (int frame = 0; Text ("target countdown") != "0:01"; frame++) {
			Assert.True (frame < 50 * 100);
			Engine.Frame ();
		}
		// Within 100 frames after 0:01 the countdown must be back at 1:30, with a new target text.
		for (int frame = 0; Text ("target countdown") != "1:30"; frame++) {
			Assert.True (frame < 100, "the countdown does not start again from 1:30");
			Engine.Frame ();
		}
		Assert.NotEqual (first, Text ("target"));
		Assert.Equal (Target, Colour (GameObject.Find ("target")));
		Assert.Equal (Target, Colour (GameObject.Find ("target countdown")));
	}

	[Fact]
	public void RoundClockCountsDownFromOneThirtyAndEndsTheRoundAsALoss ()
	{
		Open ("Crazy Flush");
		Assert.Equal ("time: 1:30", Text ("clock"));
		Frames (50 * 60);
		Assert.Equal ("time: 0:30", Text ("clock"));
		// 60 + 32 = 92 s is past the 90 s on the clock, so the round has ended as a loss.
		Frames (50 * 32);
		Assert.All (new[] { "life1", "life2", "life3" }, life => Assert.Null (GameObject.Find (life)));
		Assert.True (Shown ("finish"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void InfiniteFlushClockCountsUp ()
	{
		Open ("Infinite Flush");
		Assert.Equal ("time: 0:00", Text ("time"));
		// 65 s show as 1:05.
		Frames (50 * 65);
		Assert.Equal ("time: 1:05", Text ("time"));
	}

	[Fact]
	public void BestScoreIsKeptAtRoundEndAndOnEscapeAndShownAsRecord ()
	{
		// Zeroed first, because PlayerPrefs keeps values for the life of the test process.
		PlayerPrefs.SetInt ("HScore_FRZ", 0);
		Open ("Frenzy Flush");
		Frames (50 * 92);
		Assert.Equal (20, PlayerPrefs.GetInt ("HScore_FRZ"));
		Open ("Frenzy Flush");
		Assert.Equal ("record: 20", Text ("record"));
		PlayerPrefs.SetInt ("HScore_INF", 1000);
		Open ("Infinite Flush");
		// Escape keeps a stored best that is higher (1000) and replaces a lower one (5) with the
		// round's 20.
		Input.Hold ("escape");
		Engine.Frame ();
		Assert.Equal (1000, PlayerPrefs.GetInt ("HScore_INF"));
		PlayerPrefs.SetInt ("HScore_INF", 5);
		Input.Hold ("escape");
		Engine.Frame ();
		Assert.Equal (20, PlayerPrefs.GetInt ("HScore_INF"));
	}

	[Fact]
	public void PauseStopsTimeAndTapsUntilResume ()
	{
		Open ("Infinite Flush");
		GameObject target = Ball (b => Y (b) >= 6.6f && Colour (b) == Target);
		Click ("pause");
		// While paused the tap scores nothing.
		Tap (target);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("button resume", GUI.drawn);
		Assert.Equal (0, Score);
		Click ("resume");
		// One more frame is needed after resume for the time scale to return to 1.
		Engine.Frame ();
		Assert.Equal (1, Time.timeScale);
		Tap (target);
		Assert.NotEqual (0, Score);
	}

	[Fact]
	public void CameraStandsAtItsAnchor ()
	{
		Open ("Frenzy Flush");
		Assert.Equal (GameObject.Find ("camera anchor").transform.position, Camera.main.transform.position);
	}

	[Fact]
	public void TutorialTapsWalkThroughItsPagesBackToTheMenu ()
	{
		Open ("Tutorial");
		Assert.Contains ("window Frase1", GUI.drawn);
		Assert.Equal (0, Time.timeScale);
		// Each tap at the bottom centre turns the tutorial on; between the two pages the window
		// has no image and time runs.
		Input.Tap (648, 40);
		Engine.Frame ();
		Assert.Contains ("window ", GUI.drawn);
		Assert.Equal (1, Time.timeScale);
		Input.Tap (648, 40);
		Engine.Frame ();
		Assert.Contains ("window Frase2", GUI.drawn);
		Assert.Equal (0, Time.timeScale);
		Input.Tap (648, 40);
		Engine.Frame ();
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	// The test plays the server, the red team; the game is the client.
	[Fact]
	public void LiveFlushTakesTheServersColoursAndComparesScoresWhenTheRoundEnds ()
	{
		// Port 0 lets the system pick a free port; the game connects as client, so the test is the
		// server side.
		var listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		Network.Connect ("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		using TcpClient server = listener.AcceptTcpClient ();
		var send = new StreamWriter (server.GetStream ()) { AutoFlush = true };
		var receive = new StreamReader (server.GetStream ());
		Open ("Live Flush");
		// As client the game plays blue, with no target countdown and no lives.
		Assert.Equal (Color.blue, Target);
		Assert.Equal (Color.blue, Colour (GameObject.Find ("target")));
		Assert.False (Shown ("target countdown"));
		Assert.Null (GameObject.Find ("life1"));
		// One RPC call per line: the method name, then tab-separated arguments that Engine.Frame
		// converts to the method's parameter types.
		send.WriteLine ("ColorSync\tblue\t1\tBall1\tFalse");
		send.WriteLine ("ColorSync\tblack\t2\tBall4\tTrue");
		GameObject own = GameObject.Find ("Ball1"), bomb = GameObject.Find ("Ball4");
		// Calls in the inbox are applied at the start of a frame, so the test runs frames until
		// they take effect.
		Until (() => Colour (bomb) == Color.black);
		Assert.Equal (Color.blue, Colour (own));
		Assert.True (Renderer (bomb.transform.Find ("BombTop").gameObject).enabled);
		Tap (own);
		Assert.True (Score > 20);
		Tap (bomb);
		// In Live Flush a bomb tap sets the score back to 0.
		Assert.Equal (0, Score);
		Tap (own);
		Frames (50 * 92);
		Assert.True (Shown ("finish"));
		Assert.Null (GameObject.Find ("retry(Clone)"));
		string line;
		// Skips the other calls the game sends until its score arrives.
		while (!(line = receive.ReadLine ()).StartsWith ("SyncScore"))
			;
		Assert.Equal ("SyncScore\t" + (Score + 20), line);
		send.WriteLine ("SyncScore\t" + (Score + 20));
		// An equal score gives a draw; one point lower than the game's gives a win.
		Until (() => Text ("finish") == "it's a DRAW!");
		send.WriteLine ("SyncScore\t" + (Score + 19));
		Until (() => Text ("finish") == "you WIN!");
	}

	[Fact]
	public void ALostRoundPostsItsModeAndScoreOnceWithAHashTheServerAccepts ()
	{
		// HttpClient.DefaultProxy is process-wide, so the HttpClient inside WWW also goes through
		// the score server, which answers for scores.example.
		HttpClient.DefaultProxy = new WebProxy ("http://" + ScoreServer.Start (0).LocalEndpoint);
		var scores = new HttpClient ();
		Open ("Frenzy Flush");
		Tap (Ball (b => Y (b) >= 6.6f && Colour (b) == Target));
		Frames (50 * 92);
		string line = "frenzy " + (Score + 20) + "\n";
		// Waits until the score has been posted, then runs one more second so that a second post
		// would show as a second line.
		Until (() => scores.GetStringAsync ("http://scores.example/Unity/display.php").Result != "");
		Frames (50);
		Assert.Equal (line, scores.GetStringAsync ("http://scores.example/Unity/display.php").Result);
	}
}
