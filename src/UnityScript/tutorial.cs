/*
 * Shows up to three timed tutorial messages on a quad built in Start. The quad starts hidden at
 * scale 0.1. aktTutor tracks the current step. Showing a message activates the quad and eases it
 * to full size. A space key release swaps in mainTexture4 and starts closing. Closing waits
 * okMsgTime, shrinks the quad, hides it, stamps closedTime and moves to the next step. Each later
 * step appears a set delay after the previous one closed.
 */
using System;

[Serializable]
public class tutorial : UnityEngine.MonoBehaviour
{
	public tutorial()
	{
		okMsgTime = 3;
		firstMsgTime = 5;
		secondMsgTime = 2;
		fuckMsgTime = 2;
		smoothTime = 0.3f;
		// velocity is shared by the grow and shrink SmoothDamp calls and carries over between
		// frames.
		velocity = UnityEngine.Vector3.zero;
		aktTutor = 1;
	}
	
	public new virtual void Start()
	{
		UnityEngine.Texture2D texture = mainTexture1;
		UnityEngine.GameObject go=null;
		go = new UnityEngine.GameObject("tutorialSprite");
		go.AddComponent("MeshFilter");
		go.AddComponent("MeshRenderer");
		go.transform.position = new UnityEngine.Vector3(2,2,(-1));
		UnityEngine.Mesh mesh = new UnityEngine.Mesh();
		mesh = CreateMesh.f(4,3,0);
		((UnityEngine.MeshFilter)go.GetComponent(typeof(UnityEngine.MeshFilter))).mesh = mesh;
		go.renderer.material = myMaterial;
		go.renderer.material.mainTexture = texture;
		Tutorial = go;
		// Starting small lets the show phase visibly grow the message.
		Tutorial.transform.localScale = new UnityEngine.Vector3(0.1F,0.1F,0.1F);
		Tutorial.active = false;
	}
	
	public new virtual void Update()
	{
		if(closing)
		{
			// Keeps the message at full size for okMsgTime after the key release before it
			// shrinks.
			if((UnityEngine.Time.time > (closedTime + okMsgTime)))
			{
				Tutorial.transform.localScale = UnityEngine.Vector3.SmoothDamp(Tutorial.transform.localScale,new UnityEngine.Vector3(0.1F,0.1F,0.1F),ref velocity,smoothTime);
				// SmoothDamp only approaches its target, so the scale snaps to 0.1 once it is
				// within 0.1.
				if((UnityEngine.Vector3.Distance(Tutorial.transform.localScale,new UnityEngine.Vector3(0.1F,0.1F,0.1F)) < 0.1f))
				{
					Tutorial.transform.localScale = new UnityEngine.Vector3(0.1F,0.1F,0.1F);
					Tutorial.active = false;
					closedTime = UnityEngine.Time.time;
					closing = false;
					// closedTime and the new step together set when the next message appears.
					aktTutor++;
				}
			}
		}
		else
		{
			if(isShow)
			{
				Tutorial.transform.localScale = UnityEngine.Vector3.SmoothDamp(Tutorial.transform.localScale,new UnityEngine.Vector3(1,1,1),ref velocity,smoothTime);
				if(((aktTutor == 1) && (UnityEngine.Input.GetKeyUp("space"))))
				{
					Tutorial.renderer.material.mainTexture = mainTexture4;
					isShow = false;
					closing = true;
					closedTime = UnityEngine.Time.time;
				}
				if((aktTutor == 2))
				{
					// In step 2, holding space shows mainTexture3, and releasing it closes the
					// message.
					if((UnityEngine.Input.GetKeyDown("space")))
					{
						Tutorial.renderer.material.mainTexture = mainTexture3;
					}
					if((UnityEngine.Input.GetKeyUp("space")))
					{
						Tutorial.renderer.material.mainTexture = mainTexture4;
						isShow = false;
						closing = true;
						closedTime = UnityEngine.Time.time;
					}
				}
			}
			else
			{
				// Time.time counts from startup, so with the default firstMsgTime of 5 the first
				// message appears 5 s into the run.
				if(((aktTutor == 1) && (UnityEngine.Time.time > firstMsgTime)))
				{
					Tutorial.active = true;
					isShow = true;
				}
				// With the default secondMsgTime of 2, step 2 appears 2 s after step 1 finished
				// closing.
				if((aktTutor == 2) && (UnityEngine.Time.time > (secondMsgTime + closedTime)))
				{
					Tutorial.renderer.material.mainTexture = mainTexture2;
					Tutorial.active = true;
					isShow = true;
				}
				if((aktTutor == 3) && (UnityEngine.Time.time > (fuckMsgTime + closedTime)))
				{
					Tutorial.renderer.material.mainTexture = mainTexture5;
					Tutorial.active = true;
					isShow = true;
				}
			}
		}
	}
	
	public UnityEngine.Material myMaterial;
	
	public UnityEngine.Texture2D mainTexture1;
	
	public UnityEngine.Texture2D mainTexture2;
	
	public UnityEngine.Texture2D mainTexture3;
	
	public UnityEngine.Texture2D mainTexture4;
	
	public UnityEngine.Texture2D mainTexture5;
	
	public float okMsgTime;
	
	public float firstMsgTime;
	
	public float secondMsgTime;
	
	public float fuckMsgTime;
	
	public float smoothTime;
	
	private UnityEngine.Vector3 velocity;
	
	private bool isShow;
	
	private int aktTutor;
	
	private float closedTime;
	
	private UnityEngine.GameObject Tutorial;
	
	private bool closing;
}
