/*
 * Drives an end-of-run panel that shows the player's level, XP and a row of progress stars.
 * OnEnable calls Checking, which reads the stored XP and level bounds and lights the stars already
 * earned. xpUpdateCallBack then takes each counted-up XP value and either lights another star with
 * a sparkle and a sound, or on reaching nextLevel raises the level and resets the stars. A
 * level-up pauses this object's iTween animations until the level label finishes shrinking and
 * lvlCompleteCallBack resumes them.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class enddatasheetFunctions : MonoBehaviour
{
    public UISprite headIcon;
    public UILabel lvlLabel;
    public UILabel xpLabel;
    public UILabel xplimitLabel;
    public GameObject[] stars;
    public Vector3 starDefSize;
    public Vector3 starSize;
    public GameObject sparkle;
    public AudioSource audio1;
    public AudioSource audio2;
    public AudioClip xpSound;
    public AudioClip levelupSound;
    public AudioClip starSound;
    private int activeStar;
    private int level;
    private int nextLevel;
    private int levelStart;
    
    public virtual void Start()
    {
    }
    
    public virtual void OnEnable()
    {
        activeStar = 0;
        audio1.volume = Settings.soundVolume;
        audio2.volume = Settings.soundVolume;
        Checking();
    }
    
    public virtual void Checking()
    {
        int xp = UnityBuiltins.parseInt(PlayerStat.getValue("player", "xp"));
        level = UnityBuiltins.parseInt(PlayerStat.getValue("player", "level"));
        nextLevel = UnityBuiltins.parseInt(PlayerStat.getValue("player", "nextlevel"));
        levelStart = UnityBuiltins.parseInt(PlayerStat.getValue("player", "levelstart"));
        // Maps progress within the level to the range 0 to 5.8. For example, xp 300 with bounds
        // 200 and 425 gives 100 * 5.8 / 225 ≈ 2.58, which lights stars 0 and 1.
        float m = ((xp - levelStart) * 5.8f / (nextLevel - levelStart));
        for (int i = 0; i < stars.Length; i++) {
            if (i + 1 < m) {
                stars[i].transform.localScale = starDefSize;
                TweenColor.Begin(stars[i], 0.5f, new Color(1, 1, 1, 1));
                activeStar++;
            }
        }
        
        xpLabel.text = ("" + xp);
        lvlLabel.text = PlayerStat.getValue("player", "level");
        xplimitLabel.text = ("/ " + nextLevel);
        // Pads the head number to two digits, so 7 becomes "head_07" and 12 becomes "head_12".
        headIcon.spriteName = ("head_" + ((Settings.playerHead >= 10) ? ("" + Settings.playerHead) : ("0" + Settings.playerHead)));
    }
    
    /// <summary>
    /// Resumes the animations paused at level-up and restarts the XP sound.
    /// </summary>
    public virtual void lvlCompleteCallBack()
    {
        iTween.Resume(gameObject);
        audio1.Play();
    }
    
    public virtual void xpUpdateCallBack(int newValue)
    {
        xpLabel.text = ("" + newValue);
        // m uses the bounds from before any level-up and is only read in the else branch.
        float m = ((newValue - levelStart) * 5.8f / (nextLevel - levelStart));
        if (newValue >= nextLevel) {
            level++;
            levelStart = nextLevel;
            // The new threshold grows with the square of the level: raising the level to 2 gives 4
            // * 225 + 200 = 1100.
            nextLevel = ((level * level) * 225) + 200;
            xplimitLabel.text = ("/ " + nextLevel);
            print(("levelStart: " + levelStart + ", nextLevel: " + nextLevel));
            for (int i = 0; i < stars.Length; i++) {
                TweenScale.Begin(stars[i], 0.5f, starSize);
                TweenColor.Begin(stars[i], 0.5f, new Color(1, 1, 1, 0));
            }
            
            activeStar = 0;
            iTween.Pause(gameObject);
            lvlLabel.text = ("" + level);
            lvlLabel.transform.localScale = new Vector3(64, 64, 1);
            iTween.ScaleTo(lvlLabel.gameObject, iTween.Hash("scale", new Vector3(36, 36, 1), "delay", 1, "time", 1, "oncompletetarget", gameObject, "oncomplete", "lvlCompleteCallBack", "easetype", iTween.EaseType.easeOutQuad));
            audio1.Stop();
            audio2.PlayOneShot(levelupSound);
        } else {
            // At most one star lights per call; activeStar indexes the next unlit star.
            if (activeStar + 1 < m) {
                stars[activeStar].active = true;
                TweenColor.Begin(stars[activeStar], 0.5f, new Color(1, 1, 1, 1));
                TweenScale.Begin(stars[activeStar], 0.5f, starDefSize);
                var sparkleObj = ((GameObject) GameObject.Instantiate(sparkle, new Vector3(stars[activeStar].transform.position.x, stars[activeStar].transform.position.x, -5), Quaternion.identity));
                sparkleObj.transform.parent = gameObject.transform;
                // The sparkle is parented to this panel and then moved onto the star's world
                // position.
                sparkleObj.transform.position = stars[activeStar].transform.position;
                Invoke("PlayStarSound", 0.3f);
                activeStar++;
            } else {
                // When no star is due, keeps the XP sound playing.
                if (!audio1.isPlaying) audio1.Play();
            }
        }
    }
    
    public virtual void xpCompleteCallBack()
    {
        audio1.Stop();
    }
    
    public virtual void PlayStarSound()
    {
        audio2.PlayOneShot(starSound);
    }
    
    public virtual void Main()
    {
    }
}
