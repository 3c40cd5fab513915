// Game-scene parts for obstacle groups and coins (J5, J6): the group lists, the spawners that read them, the
// obstacle, decal and coin prototypes (blank sprites with their scripts, colliders, tags and layers), and
// hitControl's effect pools with the floating coin label.
using UnityEngine;

namespace ShipBreakerHost
{
	public static partial class Scenes
	{
		/// <summary>Heights of the run: sprites on the ground, sprites under the ceiling.</summary>
		public const float ObstacleDownY = 0.75f, ObstacleUpY = 4.25f;
		public static readonly int[] ObstaclesDown = { 1, 2, 3, 4, 5, 6, 7, 8, 12, 13, 16, 17, 18 }, ObstaclesUp = { 1, 2, 3, 4, 5, 9, 10, 11, 14, 15 };
		public static readonly int[] LoopsDown = { 9, 10, 11 }, LoopsUp = { 6, 7, 8 };

		/// <summary>The group lists, loaded in the loading scene and kept for the game (the loading bar counts them).</summary>
		public static void GroupLists()
		{
			Add<grouplistControl>(Obj("Grouplist")).privateGroupList = new[] {
				new groupListClass { name = "Normal" }, new groupListClass { name = "Rocketeer" }, new groupListClass { name = "Deszkas" } };
		}

		/// <summary>The spawners and their prototypes. Things are made at spawn.x - 1.5, just past the view's right edge.</summary>
		public static void Obstacles(GameObject camera, GameObject place, GameObject guiLayer)
		{
			Transform spawn = Obj("SpawnPoint", camera, 7).transform;
			GameObject layer = Obj("Obstacles", place);
			Add<loopAnimHelperFunction>(layer);
			Add<obstaclegroupControl>(Obj("obstaclegroupControl"));
			obstacleControl oc = Add<obstacleControl>(Obj("obstacleControl"));
			oc.layer = layer.transform; oc.mainCamera = spawn;
			oc.obstaclesDown = ObstaclesDown; oc.obstaclesUp = ObstaclesUp;
			oc.obstaclesNum = ObstaclesDown.Length + ObstaclesUp.Length;
			decalsControl dc = Add<decalsControl>(Obj("decalsControl"));
			dc.layer = layer.transform; dc.mainCamera = spawn;
			dc.decalsDown = dc.decalsUp = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
			coinControl cc = Add<coinControl>(Obj("coinControl"));
			cc.layer = Obj("Coins", place).transform; cc.mainCamera = spawn;
			cc.Coins = new[] { new Coin("Coin", 100) };

			foreach (int id in ObstaclesDown) Obstacle("ObstacleDown" + id, ObstacleDownY, false);
			foreach (int id in ObstaclesUp) Obstacle("ObstacleUp" + id, ObstacleUpY, false);
			foreach (int id in LoopsDown) Obstacle("ObstacleDown" + id, ObstacleDownY, true);
			foreach (int id in LoopsUp) Obstacle("ObstacleUp" + id, ObstacleUpY, true);
			GameObject down4 = OT.prototypes["ObstacleDown4"];
			obstacle4Functions o4 = Add<obstacle4Functions>(down4);
			o4.sprite = down4.GetComponent<OTAnimatingSprite>(); o4.minY = ObstacleDownY; o4.maxY = ObstacleDownY + 1;
			foreach (string n in new[] { "ObstacleDown5", "ObstacleUp5" }) { obstacleTurning t = Add<obstacleTurning>(OT.prototypes[n]); t.onIndex = 0; t.offIndex = 1; }
			for (int i = 1; i <= 9; i++) { Decal("Decal_" + i, ObstacleDownY - 0.2f); Decal("DecalCeil_" + i, ObstacleUpY + 0.2f); }

			OT.prototypes["Coin"] = Engine.Prefab("Coin", g =>
			{
				g.tag = "Coin";
				g.transform.localScale = new Vector3(0.25f, 0.25f, 1);
				Add<Renderer>(g);
				coinFunction f = Add<coinFunction>(g);
				f.sprite = Add<OTAnimatingSprite>(g); f.myTransform = g.transform;
				GameObject hit = Obj("CoinHit", g);
				hit.layer = 9;
				Add<BoxCollider>(hit).isTrigger = true;
				Add<coinHitFunction>(hit).Value = 1;
			});
			HitEffects(layer, guiLayer);
		}

		/// <summary>A hazard: a sprite whose child trigger (tag helperDeath) costs the player a life.</summary>
		static void Obstacle(string name, float y, bool loop)
		{
			OT.prototypes[name] = Engine.Prefab(name, g =>
			{
				g.tag = "Obstacle";
				g.transform.position = new Vector3(0, y, 0);
				g.transform.localScale = new Vector3(0.4f, 0.5f, 1);
				Add<Renderer>(g);
				OTAnimatingSprite s = Add<OTAnimatingSprite>(g);
				GameObject hit = Obj("Hit", g);
				hit.tag = "helperDeath";
				BoxCollider c = Add<BoxCollider>(hit);
				c.isTrigger = true;
				if (loop) { obstacleFunctionsLoop f = Add<obstacleFunctionsLoop>(g); f.sprite = s; f.myTransform = g.transform; f.myCollider = c; }
				else { obstacleFunctions f = Add<obstacleFunctions>(g); f.sprite = s; f.myTransform = g.transform; f.myCollider = c; }
			});
		}

		/// <summary>A decal: a sprite on the ground or the ceiling, given back to its pool when it leaves the view.</summary>
		static void Decal(string name, float y)
		{
			OT.prototypes[name] = Engine.Prefab(name, g =>
			{
				g.transform.position = new Vector3(0, y, 0);
				g.transform.localScale = new Vector3(0.5f, 0.2f, 1);
				Add<Renderer>(g);
				decorFunctions f = Add<decorFunctions>(g);
				f.sprite = Add<OTAnimatingSprite>(g); f.myTransform = g.transform;
			});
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
