// The game scene's sign-in and leaderboard parts: the friends' best-distance markers on the track
// (DisplayControl), the best-distance panel of the start screen and the Google Play Games consent dialog.
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		public static void GameCenterParts()
		{
			GameObject marker = Engine.Prefab("Display", g => { g.tag = "Display"; Label("Label", g); });
			DisplayControl d = Add<DisplayControl>(Obj("DisplayControl"));
			d.prefab = marker;
			d.layer = Obj("Displays").transform;
			BestDistancePanel panel = Add<BestDistancePanel>(Scene1);
			panel.BestDistLabel = Scene1.transform.Find("BestDist").GetComponent<UILabel>();
			Add<GPGHandler>(Obj("GPGHandler")).dialogSkin = new GUISkin();
		}
	}
}
