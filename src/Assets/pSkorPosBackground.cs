/*
 * Sizes a RectTransform from the screen height once, at Start.
 */
using UnityEngine;

public class pSkorPosBackground : MonoBehaviour {
	int sH;
	public RectTransform mTransform;

	public enum Kacinci{
		p1Skor,
		p2Skor,
		p3Skor,
		p4Skor
	};

	public pSkorPosBackground.Kacinci Tip;
	// Use this for initialization
	void Start () {
		sH=Screen.height;
		// Every Tip value gets the same size, which at 1080 pixels high is about 308.6 by 54.
		if(Tip==Kacinci.p1Skor){
			mTransform.sizeDelta=new Vector2(sH/3.5f, sH/20);
		}
		else if(Tip==Kacinci.p2Skor){
			mTransform.sizeDelta=new Vector2(sH/3.5f, sH/20);
		}
		else if(Tip==Kacinci.p3Skor){
			mTransform.sizeDelta=new Vector2(sH/3.5f, sH/20);
		}
		else if(Tip==Kacinci.p4Skor){
			mTransform.sizeDelta=new Vector2(sH/3.5f, sH/20);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
