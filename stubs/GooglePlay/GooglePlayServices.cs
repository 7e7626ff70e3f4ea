// Stand-in for the Google Play Games services plug-in (sign-in and leaderboards): signIn signs in one local
// player at once; each board keeps the best score of each player in the data folder (Leaderboards.txt, one
// entry a line: board id, player id, player name and score, separated by tabs); a leaderboard request is
// answered on the next frame, as the device's answer comes back through the engine, with the stored entries
// best first; displaying the boards prints them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GooglePlayServicesListener
{
	public class LeaderboardData
	{
		public string playerId;
		public string playerName;
		public string score;
	}

	public static event Action onSignInSucceededEvent;
	public static event Action<LeaderboardData[]> onReceiveLeaderboardDataSuccessEvent;
	// Nothing in src asks for a rank, so this one is never raised.
#pragma warning disable 0414
	public static event Action<long, string> receiveLeaderboardRankForIdEvent;
#pragma warning restore 0414

	static GooglePlayServicesListener()
	{
		Engine.Resetting += Drop;
	}

	static void Drop()
	{
		onSignInSucceededEvent = null;
		onReceiveLeaderboardDataSuccessEvent = null;
		receiveLeaderboardRankForIdEvent = null;
	}

	internal static void SignInSucceeded()
	{
		if (onSignInSucceededEvent != null) onSignInSucceededEvent();
	}

	internal static void LeaderboardDataReceived(LeaderboardData[] list)
	{
		if (onReceiveLeaderboardDataSuccessEvent != null) onReceiveLeaderboardDataSuccessEvent(list);
	}
}

public static class GooglePlayServicesBinding
{
	const string LocalPlayerId = "local-player";
	const string LocalPlayerName = "Local Player";

	class Entry
	{
		public string board;
		public string playerId;
		public string playerName;
		public long score;
	}

	static bool signedIn;

	static GooglePlayServicesBinding()
	{
		Engine.Resetting += Drop;
	}

	static void Drop()
	{
		signedIn = false;
	}

	static string FilePath { get { return Path.Combine(Application.persistentDataPath, "Leaderboards.txt"); } }

	static List<Entry> Load()
	{
		List<Entry> entries = new List<Entry>();
		if (!File.Exists(FilePath)) return entries;
		foreach (string line in File.ReadAllLines(FilePath))
		{
			string[] parts = line.Split('\t');
			long score;
			if (parts.Length < 4 || !long.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out score)) continue;
			entries.Add(new Entry { board = parts[0], playerId = parts[1], playerName = parts[2], score = score });
		}
		return entries;
	}

	static void Save(List<Entry> entries)
	{
		StringBuilder sb = new StringBuilder();
		foreach (Entry e in entries)
			sb.Append(e.board).Append('\t').Append(e.playerId).Append('\t').Append(e.playerName).Append('\t').Append(e.score.ToString(CultureInfo.InvariantCulture)).Append('\n');
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath, sb.ToString());
	}

	// One board's entries, best first; equal scores keep their stored order.
	static List<Entry> Board(List<Entry> entries, string leaderboardId)
	{
		return entries.Where(e => e.board == leaderboardId).OrderByDescending(e => e.score).ToList();
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void signIn()
	{
		signedIn = true;
		Console.WriteLine("[play] signed in as " + LocalPlayerName);
		GooglePlayServicesListener.SignInSucceeded();
	}

	public static string getPlayerId()
	{
		return signedIn ? LocalPlayerId : null;
	}

	public static void submitScore(string leaderboardId, long score)
	{
		if (!signedIn)
		{
			Console.WriteLine("[play] score " + score + " for " + leaderboardId + " not sent: not signed in");
			return;
		}
		List<Entry> entries = Load();
		Entry mine = entries.Find(e => e.board == leaderboardId && e.playerId == LocalPlayerId);
		if (mine == null)
		{
			entries.Add(new Entry { board = leaderboardId, playerId = LocalPlayerId, playerName = LocalPlayerName, score = score });
			Save(entries);
			Console.WriteLine("[play] score " + score + " posted to " + leaderboardId + ": first score");
		}
		else if (score > mine.score)
		{
			mine.score = score;
			Save(entries);
			Console.WriteLine("[play] score " + score + " posted to " + leaderboardId + ": new best");
		}
		else
		{
			Console.WriteLine("[play] score " + score + " posted to " + leaderboardId + ": best stays " + mine.score);
		}
	}

	// No dates are kept and the local player's board holds whoever it lists, so every time span and
	// collection answers with the whole board.
	public static void getLeaderboardData(string leaderboardId, int timeSpan, int collection, int maxResults)
	{
		if (!signedIn)
		{
			Console.WriteLine("[play] leaderboard " + leaderboardId + " not loaded: not signed in");
			return;
		}
		List<Entry> board = Board(Load(), leaderboardId);
		if (maxResults >= 0 && board.Count > maxResults) board.RemoveRange(maxResults, board.Count - maxResults);
		GooglePlayServicesListener.LeaderboardData[] list = new GooglePlayServicesListener.LeaderboardData[board.Count];
		for (int i = 0; i < board.Count; i++)
		{
			list[i] = new GooglePlayServicesListener.LeaderboardData
			{
				playerId = board[i].playerId,
				playerName = board[i].playerName,
				score = board[i].score.ToString(CultureInfo.InvariantCulture)
			};
		}
		Console.WriteLine("[play] leaderboard " + leaderboardId + " loaded: " + list.Length + (list.Length == 1 ? " entry" : " entries"));
		Engine.answers.Add(() => GooglePlayServicesListener.LeaderboardDataReceived(list));
	}

	public static void displayAllLeaderborads()
	{
		List<Entry> entries = Load();
		List<string> boards = new List<string>();
		foreach (Entry e in entries)
			if (!boards.Contains(e.board)) boards.Add(e.board);
		if (boards.Count == 0)
		{
			Console.WriteLine("[play] leaderboards: no scores yet");
			return;
		}
		StringBuilder sb = new StringBuilder("[play] leaderboards:");
		for (int b = 0; b < boards.Count; b++)
		{
			sb.Append(b == 0 ? " " : "; ").Append(boards[b]).Append(':');
			List<Entry> board = Board(entries, boards[b]);
			for (int i = 0; i < board.Count; i++)
				sb.Append(i == 0 ? " " : ", ").Append(i + 1).Append(". ").Append(board[i].playerName).Append(' ').Append(board[i].score.ToString(CultureInfo.InvariantCulture));
		}
		Console.WriteLine(sb.ToString());
	}
}
