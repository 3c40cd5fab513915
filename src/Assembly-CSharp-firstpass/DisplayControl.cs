/*
 * Places marker objects along the track at the distances of the player's best run and of scores
 * from the leaderboard. While the component is enabled it listens to GameCenterManager events:
 * scoresLoaded rebuilds the friends array, with slot 0 kept for the local player, and then calls
 * myCreate, which creates or reuses prefabs under layer. Create, Starting and Restart each request
 * best_distance scores, and Restart first destroys every object tagged Display. Start sets the
 * static Instance, so Restart can only be used after Start has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DisplayControl : MonoBehaviour
{
    public GameObject prefab;
    public Transform layer;
    private DisplayListClass[] friends;
    [NonSerialized()]
    public static DisplayControl Instance;
    
    public virtual void OnEnable()
    {
        GameCenterManager.scoresLoaded += scoresLoaded;
        GameCenterManager.scoresForPlayerIdLoaded += scoresForPlayerIdLoaded;
    }
    
    public virtual void OnDisable()
    {
        GameCenterManager.scoresLoaded -= scoresLoaded;
        GameCenterManager.scoresForPlayerIdLoaded -= scoresForPlayerIdLoaded;
    }
    
    public virtual void Start()
    {
        Instance = this;
    }
    
    /// <summary>
    /// Returns the 1-based index of the first entry with a live marker within one unit of posX, or
    /// 0 if there is none; entries with no displayObj are skipped.
    /// </summary>
    public virtual int CheckCollision(float posX)
    {
        int i = 0;
        for (int i1 = 0; i1 < friends.Length; i1++) {
            if (!friends[i1].displayObj) continue;
            if (Mathf.Abs(posX - friends[i1].posX) < 1) {
                i = i1 + 1;
                break;
            }
        }
        return i;
    }
    
    public virtual void myCreate()
    {
        GameObject go = null;
        int beinside;
        UILabel label = null;
        int rnd;
        for (int i = 0; i < friends.Length; i++) {
            // Slot 0 takes its distance from the stored best, and entries under 50 get no marker.
            if (i == 0) friends[i].distance = UnityBuiltins.parseInt(PlayerStat.getValue("best", "dist"));
            if (friends[i].distance < 50) continue;
            // For example, a distance of 400 gives Round(500) / 10 - 1.3 = 48.7.
            friends[i].posX = (Mathf.Round(friends[i].distance * 1.25f) / 10 - 1.3f);
            beinside = CheckCollision(friends[i].posX);
            // A hit of 1 is the player's own marker, so this entry is dropped. Otherwise a random
            // pick either drops this entry or takes over the other marker, clearing the old slot
            // so later checks ignore it.
            if (0 != beinside) {
                if (1 == beinside) continue;
                rnd = UnityEngine.Random.Range(0, 2);
                if (0 == rnd) continue;
                go = friends[beinside - 1].displayObj.gameObject;
                friends[beinside - 1].displayObj = null;
            } else {
                go = ((GameObject) GameObject.Instantiate(prefab, new Vector3(friends[i].posX, 0.6874356f, -0.5f), Quaternion.identity));
                go.transform.parent = layer;
            }
            
            friends[i].displayObj = go.transform;
            Vector3 _pos;
            _pos = go.transform.localPosition;
            _pos.x = friends[i].posX;
            go.transform.localPosition = _pos;
            go.name = ("Display_" + (i + 1));
            // The path lookup depends on the name set just above and on the prefab having a child
            // named Label.
            label = GameObject.Find((go.name + "/Label")).GetComponent("UILabel") as UILabel;
            if (i == 0) label.text = "Your\nBest";
            else label.text = (friends[i].playerName + "'s \nBest");
        }
    }
    
    public virtual void scoresLoaded(List<GameCenterScore> scores)
    {
        int i;
        i = 1;
        // One extra slot holds the local player. Every slot starts with distance 0, so a slot left
        // unfilled because the player's own score was skipped stays under the 50 cutoff.
        friends = new DisplayListClass[scores.Count + 1];
        
        for (i = 0; i < friends.Length; i++) friends[i] = new DisplayListClass(string.Empty, 0);
        
        i = 1;
        Debug.Log((("scores.Count: " + scores.Count) + ", friends.length: " + friends.Length));
        
        foreach (GameCenterScore obj in scores) {
            // The player's own leaderboard entry is left out, because slot 0 already shows the
            // stored best.
            if (obj.playerId != GameCenterBinding.playerIdentifier()) {
                friends[i] = new DisplayListClass(obj.alias, ((int) obj.value));
                i++;
            }
        }
        myCreate();
    }
    
    public virtual void myRestart()
    {
        GameObject[] allDisplays = null;
        GameObject worker = null;
        allDisplays = GameObject.FindGameObjectsWithTag("Display");
        IEnumerator iterator = allDisplays.GetEnumerator();
        
        while (iterator.MoveNext()) {
            worker = ((GameObject) iterator.Current);
            GameObject.Destroy(worker);
        }
        
        // The results come back through the scoresLoaded event, which rebuilds the markers.
        GameCenterBinding.retrieveScores(true, GameCenterLeaderboardTimeScope.AllTime, 1, 5, "best_distance");
    }
    
    public virtual void Starting()
    {
        GameCenterBinding.retrieveScores(true, GameCenterLeaderboardTimeScope.AllTime, 1, 5, "best_distance");
    }
    
    public static void Create()
    {
        GameCenterBinding.retrieveScores(true, GameCenterLeaderboardTimeScope.AllTime, 1, 5, "best_distance");
    }
    
    public static void Restart()
    {
        Instance.myRestart();
    }
    
    public virtual void scoresForPlayerIdLoaded(List<GameCenterScore> scores)
    {
        // Once the player-specific scores arrive, waits 0.2 s and then requests the leaderboard
        // again through Starting.
        Invoke("Starting", 0.2f);
    }
    
    public virtual void Main()
    {
    }
}
