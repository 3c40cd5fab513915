// Stand-in for the Chartboost ad plug-in (an ad service, not rebuilt): records what the game asked for.
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		public static bool initialized;
		public static int interstitialsShown;
		static CBBinding() { Engine.ResetStatics += () => { initialized = false; interstitialsShown = 0; }; }
		public static void init() { initialized = true; }
		public static void showInterstitial(string location) { interstitialsShown++; Debug.Log("Chartboost: interstitial asked for"); }
		public static bool onBackPressed() { return false; }
	}
}
