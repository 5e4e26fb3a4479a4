// Stand-in for UnityEngine.SocialPlatforms and UnityEngine.SocialPlatforms.GameCenter. Not
// Unity's code and no Game Center service: the one local user signs in at once and scores and
// boards are printed.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	internal class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("gamecenter: signed in");
			callback?.Invoke(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public ILocalUser localUser { get { return Social.localUser; } }
		public void ShowLeaderboardUI() { Console.WriteLine("gamecenter: leaderboard shown"); }
	}
}
