using UnityEngine;

/// <summary>
/// Full-screen fade on its own object. isFadeIn and isFadeOut are requests, cleared when the fade is
/// done, within 40 frames.
/// </summary>
public class FadeChange : MonoBehaviour {

	public static bool isFadeIn;	//フェードイン
	public static bool isFadeOut;	//フェードアウト

	private float alpha = 1.0f;	//最初は真っ暗
	private SpriteRenderer fadeSR;

	void Start () {
		fadeSR = gameObject.GetComponent<SpriteRenderer>();
	}

	void Update () {
		if(isFadeIn){
			alpha = alpha - 0.05f;
			if(alpha <= 0.0f){
				alpha = 0.0f;
				isFadeIn = false;
			}
		}else if(isFadeOut){
			alpha = alpha + 0.05f;
			if(alpha >= 1.0f){
				alpha = 1.0f;
				isFadeOut = false;
			}
		}
		fadeSR.color = new Color(0, 0, 0, alpha);
	}
}
