using UnityEngine;

/// <summary>
/// Logo screen timed by frames: fade in at 1, fade out at 200, title at 240. Rankings are fetched
/// here ahead of later use.
/// </summary>
public class RogoTimer : MonoBehaviour {

	private int rogocnt = 0;

	// Use this for initialization
	void Start () {
		GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().FetchRanking (null);
		rogocnt = 0;
	}
	
	// Update is called once per frame
	void Update () {

		rogocnt = rogocnt + 1;
		if(rogocnt == 1){
			FadeChange.isFadeIn = true;
		}else if (rogocnt == 200){
			FadeChange.isFadeOut = true;
		}else if (rogocnt == 240){
			Application.LoadLevel("title");
		}

		}
	}
