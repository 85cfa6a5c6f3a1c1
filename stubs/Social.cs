// Stand-in for Unity's Social API and the platform behind it: a local player who signs in at once,
// and best scores kept in memory for each board.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly Dictionary<string, long> mejores = new();
		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			mejores[board] = Math.Max(score, mejores.GetValueOrDefault(board, long.MinValue));
			callback(true);
		}
		public static void ShowLeaderboardUI()
		{
			foreach (var (tabla, puntos) in mejores) Debug.Log("Ranking " + tabla + ": " + puntos);
		}
		public static void ShowAchievementsUI() => Debug.Log("Sin logros");
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}
