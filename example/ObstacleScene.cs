// Game-scene parts for obstacle groups and coins (J5, J6): the group lists, the spawners that read them, the
// obstacle, decal and coin prototypes (blank sprites with their scripts, colliders, tags and layers), and
// hitControl's effect pools with the floating coin label.
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		/// <summary>Heights of the run: sprites on the ground, sprites under the ceiling.</summary>
		public const float ObstacleDownY = 0.83f, ObstacleUpY = 4.17f;
		public static readonly int[] ObstaclesDown = { 1, 2, 3, 4, 5, 6, 7, 8, 12, 13, 16, 17, 18 }, ObstaclesUp = { 1, 2, 3, 4, 5, 9, 10, 11, 14, 15 };
		public static readonly int[] LoopsDown = { 9, 10, 11 }, LoopsUp = { 6, 7, 8 };

		/// <summary>The group lists, loaded in the loading scene and kept for the game (the loading bar counts them).</summary>
		public static void GroupLists()
		{
			Add<grouplistControl>(Obj("Grouplist")).privateGroupList = new[] {
				new groupListClass { name = "Normal" }, new groupListClass { name = "Rocketeer" }, new groupListClass { name = "Deszkas" } };
		}

		/// <summary>The spawners and the prototypes they make: obstacles and decals come from here, the core's coin
		/// prototype gets its pickup trigger. Things are made at SpawnPoint.x - 1.5, just past the view's right edge.</summary>
		public static void Obstacles()
		{
			Transform spawn = Obj("SpawnPoint", Cam, 7).transform;
			GameObject layer = Obj("Obstacles", GamePlace);
			Add<loopAnimHelperFunction>(layer);
			Add<obstaclegroupControl>(Obj("obstaclegroupControl"));
			obstacleControl oc = Add<obstacleControl>(Obj("obstacleControl"));
			oc.layer = layer.transform; oc.mainCamera = spawn;
			oc.obstaclesDown = ObstaclesDown; oc.obstaclesUp = ObstaclesUp;
			decalsControl dc = Add<decalsControl>(Obj("decalsControl"));
			dc.layer = layer.transform; dc.mainCamera = spawn;
			dc.decalsDown = dc.decalsUp = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
			coinControl cc = Add<coinControl>(Obj("coinControl"));
			cc.layer = Obj("Coins", GamePlace).transform; cc.mainCamera = spawn;

			foreach (int id in ObstaclesDown) Obstacle("ObstacleDown" + id, ObstacleDownY, typeof(obstacleFunctions));
			foreach (int id in ObstaclesUp) Obstacle("ObstacleUp" + id, ObstacleUpY, typeof(obstacleFunctions));
			foreach (int id in LoopsDown) Obstacle("ObstacleDown" + id, ObstacleDownY, typeof(obstacleFunctionsLoop));
			foreach (int id in LoopsUp) Obstacle("ObstacleUp" + id, ObstacleUpY, typeof(obstacleFunctionsLoop));
			obstacle4Functions o4 = Add<obstacle4Functions>(OT.prototypes["ObstacleDown4"]);
			Wire(o4, o4.GetComponent<OTAnimatingSprite>());
			o4.minY = ObstacleDownY; o4.maxY = ObstacleDownY + 0.8f;
			foreach (string n in new[] { "ObstacleDown5", "ObstacleUp5" }) Add<obstacleTurning>(OT.prototypes[n]).offIndex = 1;
			for (int i = 1; i <= 9; i++)
			{
				Proto<OTAnimatingSprite>("Decal_" + i, "Untagged", 0, 1, 0.2f, typeof(decorFunctions)).transform.position = new Vector3(0, 0.68f, 0);
				Proto<OTAnimatingSprite>("DecalCeil_" + i, "Untagged", 0, 1, 0.2f, typeof(decorFunctions)).transform.position = new Vector3(0, 4.32f, 0);
			}
			GameObject hit = Child("CoinHit", OT.prototypes["Coin"], "Untagged");
			hit.layer = 9;
			Add<coinHitFunction>(hit).Value = 1;
			HitEffects(layer, UI);
		}

		/// <summary>A prototype's child with a trigger box the size of its sprite.</summary>
		static GameObject Child(string name, GameObject proto, string tag)
		{
			GameObject c = Engine.Prefab(name);
			c.transform.parent = proto.transform;
			c.transform.localPosition = Vector3.zero;
			c.tag = tag;
			Add<BoxCollider>(c).isTrigger = true;
			return c;
		}

		/// <summary>A hazard: a sprite whose child trigger (tag helperDeath) costs the player a life.</summary>
		static void Obstacle(string name, float y, System.Type script)
		{
			GameObject g = Proto<OTAnimatingSprite>(name, "Obstacle", 0, 0.4f, 0.5f, script);
			g.transform.position = new Vector3(0, y, 0);
			script.GetField("myCollider").SetValue(g.GetComponent(script), Child("Hit", g, "helperDeath").GetComponent<BoxCollider>());
		}

		/// <summary>hitControl and the effect prefabs it pools: a particle puff with a sound, and the "+1" coin label.</summary>
		static void HitEffects(GameObject layer, GameObject guiLayer)
		{
			GameObject pools = Obj("hitControl");
			hitControl h = Add<hitControl>(pools);
			h.layer = layer.transform; h.guiLayer = guiLayer.transform;
			h.poolItemHit = Obj("ItemHits", pools).transform; h.poolCoinHit = Obj("CoinHits", pools).transform;
			h.poolLifeHit = Obj("LifeHits", pools).transform; h.poolEnemyHit = Obj("EnemyHits", pools).transform;
			h.poolEarnedCoin = Obj("EarnedCoins", pools).transform;
			h.coinHitSounds = new[] { new AudioClip { name = "coin" } };
			h.itemHitSounds = new[] { new AudioClip { name = "item" } };
			h.itemHitPrefab = Effect("ItemHit", 1); h.coinHitPrefab = Effect("CoinHit", 2);
			h.lifeHitPrefab = Effect("LifeHit", 3); h.enemyHitPrefab = Effect("EnemyHit", 4);
			Engine.Prefab("EarnedCoin", g =>
			{
				h.earnedCoinPrefab = Add<coinAddFunction>(g);
				h.earnedCoinPrefab.myTransform = g.transform;
				h.earnedCoinPrefab.myLabel = Label("Label", g, "+1");
			});
		}

		static effectFunctions Effect(string name, int type)
		{
			effectFunctions e = null;
			Engine.Prefab(name, g =>
			{
				e = Add<effectFunctions>(g);
				e.type = type; e.myTransform = g.transform; e.myEmitter = Add<ParticleEmitter>(g);
				Add<AudioSource>(g);
			});
			return e;
		}
	}
}
