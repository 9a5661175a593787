/*
 * Drives two simple screens, the score ranking and the manual, picking the header from the active
 * scene's name. In the ranking scene, it first counts frames to fetch the ranking and then writes
 * it as text, and it ignores clicks during that time. After that, a click plays a sound and starts
 * a fade-out, and the title scene loads when the counter runs out.
 */
using UnityEngine;

public class Ranking_ButtonCtrl : MonoBehaviour {

	//ポーズ用の変数
	private int pbn;		//ポップ
	private int pbc;		//ポップタイムカウンター

	//画面振動用の変数
	private float scrx;
	private float scry;
	private float scrz;

	//ランキングを扱う変数
	private int ranklc;
	
	//サウンドマネージャー
	private SoundManager soundM;
	
	// Use this for initialization
	void Start () {
	
		//キャラを扱う変数
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "ranking"){
			GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SCORE RANKING", 1.0f, 1.0f, 1.0f);
		}else{
			GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SIMPLE MANUAL", 1.0f, 1.0f, 1.0f);
		}

		//サウンドマネージャー
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		//ゲーム部分
		pbn = -1;	//ポップ
		pbc = 46;	//ポップタイムカウンター
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "ranking"){
			// Starting at 47, the first frame makes it 46 and starts the fetch; 45 frames later,
			// at 1, the fetched text is written.
			ranklc = 47;	//前の画面からランキングを参照している
		}else{
			ranklc = 0;	//前の画面がマニュアルなのでランキングを参照しない
		}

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

		if(ranklc > 0){
			ranklc = ranklc - 1;
			if(ranklc == 46){
				GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(null);
			}else if(ranklc == 1){
				GameObject.Find("Game_Ranking").GetComponent<UnityEngine.UI.Text>().text = GameObject.Find ("QuickRanking").GetComponent<QuickRanking>().GetRankingByText();
			}
		}else if(pbn == -1){
			// A click counts only after ranklc has reached 0.
			if(Input.GetMouseButtonDown(0)){
				soundM.sePlay(2, 0.75f);
				pbn = 0;
			}
		}else{
			pbc = pbc - 1;
			// pbn is set by the click, after which pbc drops from 46 to 45 on the next frame to
			// start the fade; 45 frames later the title scene loads.
			if(pbc == 45){
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				//音楽を止めない
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				//タイトルに戻る
				Application.LoadLevel("title");
			}
		}
	}
}
