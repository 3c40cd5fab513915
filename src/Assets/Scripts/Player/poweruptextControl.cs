/*
 * Shows a short banner for a numbered event: a sprite or text line held for showTime, then shrunk
 * away with iTween over 0.25 s. Ids 8–10 also get a rising, fading xp label. The static Show
 * forwards to the Instance set in Start, and iTween's onupdate callbacks apply the tweened size
 * and alpha.
 */
using System;
using UnityEngine;

[Serializable]
public class textModeClass
{
	/// <summary>
	/// An entry with a non-empty sprite shows that sprite; otherwise txt is shown as text.
	/// </summary>
	public string name;
	public string txt;
	public string sprite;
}

[Serializable]
public class poweruptextControl : MonoBehaviour
{
	public TextMesh powerupText;
	public UISprite powerupSprite;
	public float showTime;
	public float speed;
	public float defaultYpos;
	public float defaultYpos2;
	public float defaultSize;
	public textModeClass[] TextModes;
	public UILabel xpLabel;
	[NonSerialized]
	public static poweruptextControl Instance;

	public virtual void Start()
	{
		Instance = this;
		// Centres the text and the sprite horizontally at half of cameraRight.
		float xPos = gameControl.cameraRight / 2;
		Vector3 textPos = powerupText.transform.position;
		textPos.x = xPos;
		powerupText.transform.position = textPos;
		var xP = gameControl.cameraRight / 2;
		var spritePos = powerupSprite.transform.position;
		spritePos.x = xP;
		powerupSprite.transform.position = spritePos;
	}

	public virtual void charSizeUpdateCallBack(float val)
	{
		powerupText.characterSize = val;
	}

	public virtual void alphaUpdateCallBack(float val)
	{
		xpLabel.color = new Color(0.8f, 0.8f, 0.88f, val);
	}

	public virtual void myShow(int id)
	{
		// The sprite starts at local y -200, then after showTime moves to 0 and scales down to
		// 0.01. The text path instead resets its position and size, then moves to y 5 while the
		// callback shrinks its character size.
		if (!string.IsNullOrEmpty(TextModes[id].sprite))
		{
			var spritePos = powerupSprite.transform.localPosition;
			spritePos.y = -200;
			powerupSprite.transform.localPosition = spritePos;
			powerupSprite.spriteName = TextModes[id].sprite;
			powerupSprite.MakePixelPerfect();
			iTween.MoveTo(powerupSprite.gameObject, iTween.Hash(new object[]{
				"y", 0,
				"islocal", true,
				"delay", showTime,
				"time", 0.25f,
				"easetype", iTween.EaseType.linear
			}));
			iTween.ScaleTo(powerupSprite.gameObject, iTween.Hash(new object[]{
				"scale", new Vector3(0.01f, 0.01f, 0.01f),
				"delay", showTime,
				"time", 0.25f,
				"easetype", iTween.EaseType.linear
			}));
		}
		else
		{
			var textPos = powerupText.transform.position;
			textPos.y = defaultYpos;
			powerupText.transform.position = textPos;
			powerupText.characterSize = defaultSize;
			powerupText.text = TextModes[id].txt;
			iTween.MoveTo(powerupText.gameObject, iTween.Hash(new object[]{
				"y", 5f,
				"delay", showTime,
				"time", 0.25f,
				"easetype", iTween.EaseType.linear
			}));
			iTween.ValueTo(powerupText.gameObject, iTween.Hash(new object[]{
				"from", defaultSize,
				"to", 0.01f,
				"delay", showTime,
				"time", 0.25f,
				"onupdatetarget", gameObject,
				"onupdate", "charSizeUpdateCallBack",
				"easetype", iTween.EaseType.linear
			}));
		}
		// These amounts match the stomp-chain xp that playerFunctions adds. The label starts at
		// local (130,-450) and rises 100 units over 1 s while its alpha fades from 1 to 0.
		if (id == 8 || id == 9 || id == 10)
		{

			if (id == 8)
				xpLabel.text = "+30xp";
			else if (id == 9)
				xpLabel.text = "+90xp";
			else if (id == 10)
				xpLabel.text = "+250xp";
			xpLabel.color = new Color(0.8f, 0.8f, 0.88f, 1f);
			xpLabel.transform.localPosition = new Vector3(130, -450, 32);
			iTween.MoveTo(xpLabel.gameObject, iTween.Hash(new object[]{
				"y", -350f,
				"islocal", true,
				"time", 1f,
				"easetype", iTween.EaseType.easeOutQuad
			}));
			iTween.ValueTo(xpLabel.gameObject, iTween.Hash(new object[]{
				"from", 1f,
				"to", 0f,
				"time", 1f,
				"onupdatetarget", gameObject,
				"onupdate", "alphaUpdateCallBack",
				"easetype", iTween.EaseType.linear
			}));
		}

	}

	public static void Show(int id)
	{
		Instance.myShow(id);
	}
}
