/*
 * Runs a sound-test screen: each click on a tagged button steps or plays the selected BGM or SE
 * track, and the two-digit track numbers are shown through CharParent labels. An OK click captures
 * that button's sprite, makes it blink for a while, fades out, stops the music, and returns to the
 * title scene with SoundManager kept alive.
 */
using UnityEngine;

public class STest_ButtonCtrl : MonoBehaviour {

	//ゲームで使う変数
	private int bgmtrack;	//選択中のBGM番号
	private int setrack;	//選択中のSE番号

	//画面振動用の変数
	private float scrx;
	private float scry;
	private float scrz;

	//ポーズ用の変数
	private int pbn;		//ポップ
	private int pbc;		//ポップタイムカウンター

	//ボタンが押されたか調べるための変数
	private Vector2 tp;
	private Collider2D col;

	//キャラを扱う変数
	private CharParent charPBGM;
	private CharParent charPSE;
	
	//ゲームで登場する各種パーツ
	private SpriteRenderer buttonSR;
	
	//サウンドマネージャー
	private SoundManager soundM;

	// Use this for initialization
	void Start () {
	
		//キャラを扱う変数
		GameObject.Find("CharParent_STestNC").GetComponent<CharParent>().SetText("SOUND TEST", 1.0f, 1.0f, 1.0f);
		GameObject.Find("CharParent_BGMNC").GetComponent<CharParent>().SetText("BGM", 0.5f, 0.5f, 0.75f);
		GameObject.Find("CharParent_SENC").GetComponent<CharParent>().SetText("SE", 0.75f, 0.5f, 0.5f);
		charPBGM = GameObject.Find("CharParent_BGMTrack").GetComponent<CharParent>();
		charPSE = GameObject.Find("CharParent_SETrack").GetComponent<CharParent>();
		
		//サウンドマネージャー
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		//ゲーム部分
		bgmtrack = 0;
		setrack = 0;
		// "D2" pads the number to two digits, so 0 shows as "00".
		charPBGM.SetText(bgmtrack.ToString("D2"), 1.0f, 1.0f, 1.0f);
		charPSE.SetText(setrack.ToString("D2"), 1.0f, 1.0f, 1.0f);
		pbn = -1;	//ポップ
		pbc = 105;	//ポップタイムカウンター
		
		//フェードアップ
		FadeChange.isFadeIn = true;	//最初手動でフェードイン
	}
	
	// Update is called once per frame
	void Update () {

		//画面振動用
		scrx = gameObject.transform.position.x;
		scry = gameObject.transform.position.y;
		scrz = gameObject.transform.position.z;
		scrx = scrx - 0.01f;
		scry = scry + 0.01f;
		if(scrx <= -0.16f) scrx = 0.16f;
		if(scry >= 0.16f) scry = -0.16f;
		gameObject.transform.position = new Vector3(scrx, scry, 0);

		//ボタンが押されたとき
		if(pbn == -1){
			if(Input.GetMouseButtonDown(0)){
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if(col != null){
					if(col.gameObject.tag == "Button_OK"){
						//押されたボタンのSpriteRendererを取得
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						//音を再生
						soundM.sePlay(2, 0.75f);
						//「選ばれました」の合図
						pbn = 0;
					}else if(col.gameObject.tag == "Button_BNext"){
						// There are only two BGM values, so Next and Prev both toggle between 0
						// and 1.
						bgmtrack = (bgmtrack + 1) % 2;
						charPBGM.SetText(bgmtrack.ToString("D2"), 1.0f, 1.0f, 1.0f);
					}else if(col.gameObject.tag == "Button_BPrev"){
						bgmtrack = (bgmtrack + 1) % 2;
						charPBGM.SetText(bgmtrack.ToString("D2"), 1.0f, 1.0f, 1.0f);
					}else if(col.gameObject.tag == "Button_BPlay"){
						// Track 0 means silence; track n plays BGM n - 1.
						if(bgmtrack == 0){
							soundM.bgmStop();
						}else{
							soundM.bgmPlay(bgmtrack - 1, 0.5f);
						}
					}else if(col.gameObject.tag == "Button_SNext"){
						setrack = (setrack + 1) % 13;
						charPSE.SetText(setrack.ToString("D2"), 1.0f, 1.0f, 1.0f);
					}else if(col.gameObject.tag == "Button_SPrev"){
						// Adding 12 mod 13 steps back one, wrapping 0 to 12.
						setrack = (setrack + 12) % 13;
						charPSE.SetText(setrack.ToString("D2"), 1.0f, 1.0f, 1.0f);
					}else if(col.gameObject.tag == "Button_SPlay"){
						soundM.sePlay(setrack, 0.75f);
					}
				}
			}
		}else{
			//押したボタンを点滅させたあと、フェードアウト
			pbc = pbc - 1;
			// pbc falls from 104 to 46: the button turns grey at 104, 94, ..., 54 and white again
			// at 99, 89, ..., 49, so it blinks six times for five frames each.
			if(pbc > 45){
				if((pbc - 45) % 10 == 9){
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				}else if((pbc - 45) % 10 == 4){
					buttonSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				}
			}else if(pbc == 45){
				//フェードアウト
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				//音楽を止め、サウンドマネージャーを残す
				soundM.bgmStop();
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				//タイトルに戻る
				Application.LoadLevel("title");
			}
		}
	}
}
