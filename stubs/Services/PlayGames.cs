// Stand-in for the Google Play Games plug-in, not its code: a social platform whose sign-in always
// succeeds and whose leaderboards keep the best score reported to each, written from what AllGUI
// and PlayerControl call.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		readonly LocalUser user = new LocalUser();

		/// <summary>Makes Play Games the active social platform; one already active is kept.</summary>
		public static void Activate()
		{
			if (!(Social.Active is PlayGamesPlatform))
			{
				Social.Active = new PlayGamesPlatform();
			}
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!best.TryGetValue(board, out var kept) || score > kept)
			{
				best[board] = score;
			}
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			best.TryGetValue(board, out var kept);
			Debug.Log("Leaderboard " + board + ": best score " + kept);
		}

		class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				callback(true);
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}
