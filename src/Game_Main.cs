/*
 * Runs one rock-paper-scissors match as a frame-driven state machine: Update reads the phase in
 * gamef and a frame counter in gamec, and each phase sets both when it hands control to the next.
 * Phase 0 plays the intro and the JAN/KEN prompts, 1 waits for the player's hand, 2 reveals and
 * judges, 3 is the rare Ashiman interlude, 4 scores a win, 5 is the ten-win clear screen, and 6 is
 * the ending that loads the "submit" scene. Start looks up every scene object by name, so Update
 * relies on Start having run first. The enemy's hand is drawn from the counts in enrate, which
 * grow from the player's own choices.
 */
using UnityEngine;

public class Game_Main : MonoBehaviour {

	public static int gamef;	//ゲームの場面
	/// <summary>
	/// Its meaning depends on gamef; most phases count it down by one per frame and act on exact
	/// values, so a step is skipped if the counter jumps past its value.
	/// </summary>
	public static int gamec;	//ゲームのカウンター
	public static bool predf;
	public static int score;	//スコア

	public static int drawc;	//引分けカウンター
	public static int myhand;	//自分の手
	public static int enhand;	//敵の手
	public static int distime;	//足マンが色変わる時間

	private bool itsf;	//足マンが色変わるケースか否か
	private int itc;	//引分けになったとき毎にプラスするカウンター
	private float itx;	//猶予用x座標
	private float ity;	//猶予用y座標
	/// <summary>
	/// Counts per hand (0, 1, 2); the enemy only ever plays a hand whose count equals the current
	/// maximum, and each round adds one to the hand that would have beaten the player's last
	/// choice.
	/// </summary>
	public static int[] enrate = new int[3] {0, 0, 0};	//敵の出してくる手の確率

	//ポーズ用の変数
	private int pbn;		//ポップ
	private int pbc;		//ポップタイムカウンター

	//画面振動用の変数
	private float scrx;
	private float scry;
	private float scrz;

	//ボタンが押されたか調べるための変数
	private Vector2 tp;
	private Collider2D col;

	//各素材を登録する配列
	public Sprite[] Chr;

	//ゲームで登場する各種パーツ
	private SpriteRenderer bgSR;
	private SpriteRenderer[] temanSR = new SpriteRenderer[4];
	private SpriteRenderer[] ashimanSR = new SpriteRenderer[2];
	private SpriteRenderer[] pwaitSR = new SpriteRenderer[2];
	private SpriteRenderer[] handSR = new SpriteRenderer[2];
	private GameObject[] btObj = new GameObject[5];
	private CharParent winCP;
	private Transform temanTR;
	private Transform ashimanTR;
	private Transform fukidashiTR;
	private RectTransform fukitxRT;
	private UnityEngine.UI.Text fukitxTX;
	private SpriteRenderer buttonSR;

	//サウンドマネージャー
	private SoundManager soundM;

	//主人公の吹き出し文章
	private string[] b_talk = new string[23] {
		"それではいくぞ!",
		"なかなかやるなぁ!",
		"すごいかも?",
		"今、3連勝だ!",
		"信じられん!!",
		"面白くなってきたな!",
		"なぜそんなに強い?",
		"まさか君、エスパーか?!",
		"今、8連勝だぞ!!",
		"次こそ勝たなければ…(汗",
		"続けるようだな、いくぞ!",
		"あいこだ!",
		"またあいこ!",
		"またもあいこだとぉ?",
		"4連続あいこ?!",
		"あいこばかりで疲れる…",
		"次は頑張ってくれ!",
		"残念だったな!",
		"私の癖は、分かったかな?",
		"足マンが出るが、見たか?",
		"もう少しだったのになぁ!",
		"また会おう、ラッキーガイ!",
		"10連勝だ!おめでとう!"};

	// Use this for initialization
	void Start () {

		//オブジェクトの要素
		bgSR = GameObject.Find("backg").GetComponent<SpriteRenderer>();
		winCP = GameObject.Find("CharParent_WinCount").GetComponent<CharParent>();
		temanTR = GameObject.Find("Teman_Body").transform;
		ashimanTR = GameObject.Find("Ashiman_Body").transform;
		fukidashiTR = GameObject.Find("Fukidashi_Body").transform;
		fukitxRT = GameObject.Find("Fukidashi_Text").GetComponent<RectTransform>();
		temanSR[0] = GameObject.Find("Teman_Body").GetComponent<SpriteRenderer>();
		temanSR[1] = GameObject.Find("Teman_Head").GetComponent<SpriteRenderer>();
		temanSR[2] = GameObject.Find("Teman_Hand").GetComponent<SpriteRenderer>();
		temanSR[3] = GameObject.Find("Teman_Foot").GetComponent<SpriteRenderer>();
		ashimanSR[0] = GameObject.Find("Ashiman_Body").GetComponent<SpriteRenderer>();
		ashimanSR[1] = GameObject.Find("Ashiman_Foot").GetComponent<SpriteRenderer>();
		pwaitSR[0] = GameObject.Find("PWait_Fade").GetComponent<SpriteRenderer>();
		pwaitSR[1] = GameObject.Find("PWait_Text").GetComponent<SpriteRenderer>();
		handSR[0] = GameObject.Find("YourHand").GetComponent<SpriteRenderer>();
		handSR[1] = GameObject.Find("TemanHand").GetComponent<SpriteRenderer>();
		fukitxTX = GameObject.Find("Fukidashi_Text").GetComponent<UnityEngine.UI.Text>();
		btObj[0] = GameObject.Find("button_Gu");
		btObj[1] = GameObject.Find("button_Choki");
		btObj[2] = GameObject.Find("button_Pa");
		btObj[3] = GameObject.Find("button_continue");
		btObj[4] = GameObject.Find("button_end");

		//サウンドマネージャー
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		//初期状態
		for(int i = 0; i < 5; i++)
			btObj[i].SetActive(false);
		bgSR.sprite = Chr[15];
		temanTR.position = new Vector3(0, 0, 0);
		ashimanTR.position = new Vector3(1.92f, 0, 0);
		fukidashiTR.position = new Vector3(0.32f, 2.16f, 0);
		fukitxRT.position = new Vector3(0, 1.4f, 0);
		temanSR[0].sprite = Chr[0];
		temanSR[1].enabled = false;
		temanSR[2].enabled = false;
		temanSR[3].enabled = false;
		ashimanSR[0].sprite = Chr[6];
		ashimanSR[1].enabled = false;
		pwaitSR[0].enabled = false;
		pwaitSR[1].enabled = false;
		handSR[0].enabled = false;
		handSR[1].enabled = false;
		fukitxTX.text = string.Empty;
		score = 0;
		drawc = 0;
		myhand = 0;
		enhand = 0;
		for(int i = 0; i < 3; i++)
			enrate[i] = 0;
		distime = 0;
		//ポーズ用
		pbn = -1;	//ポップ
		pbc = 60;	//ポップタイムカウンタ
		//ゲーム状態初期化
		gamef = 0;
		// Starting one above 300 means the first counted frame lands exactly on the 300 setup
		// step.
		gamec = 301;

		//フェードアップ
		FadeChange.isFadeIn = true;	//最初手動でフェードイン
	}

	// Update is called once per frame
	void Update () {

		int i, maxrate;

		//画面振動用
		// Screen shake: x drifts left and y drifts up by 0.01 per frame, each wrapping across the
		// range -0.16 to 0.16; z is always forced to 0.
		scrx = gameObject.transform.position.x;
		scry = gameObject.transform.position.y;
		scrz = gameObject.transform.position.z;
		scrx = scrx - 0.01f;
		scry = scry + 0.01f;
		if(scrx <= -0.16f) scrx = 0.16f;
		if(scry >= 0.16f) scry = -0.16f;
		gameObject.transform.position = new Vector3(scrx, scry, 0);

		//ゲーム部分
		if(gamef == 0){
			// The intro countdown is frozen while isFadeIn is still set.
			if(FadeChange.isFadeIn){
			}else{
				gamec = gamec - 1;
				// Value 300 is the normal entry point; 121 is the shortcut used after the eleventh
				// and later wins, when phase 4 sets gamec to 122 and drawc has just been reset to
				// 0.
				if((gamec == 300) || ((score >= 11) && (drawc == 0) && (gamec == 121))){
					for(i = 0; i < 5; i++) btObj[i].SetActive(false);
					GameObject.Find("CharParent_JanKen").GetComponent<CharParent>().ClrText();

					bgSR.sprite = Chr[15];
					temanTR.position = new Vector3(0, 0, 0);
					fukidashiTR.position = new Vector3(0.32f, 0.96f, 0);
					fukitxRT.position = new Vector3(0, 1.4f, 0);
					temanSR[0].enabled = true;
					temanSR[0].sprite = Chr[0];
					temanSR[1].enabled = false;
					temanSR[2].enabled = false;
					temanSR[3].enabled = false;
					handSR[0].enabled = false;
					handSR[1].enabled = false;
					fukitxTX.text = string.Empty;
					if(drawc > 0){
						fukitxTX.text = b_talk[Mathf.Min(drawc, 5) + 10];
					}else if(score < 11){
						fukitxTX.text = b_talk[score];
					}
				}else if(gamec == 120){
					// "JAN!" shows at 120, the prompt clears at 110, "KEN!" shows at 60 and clears
					// at 50, and the buttons appear at 0.
					soundM.sePlay(3, 0.5f);
					soundM.sePlay(10, 1.0f);
					temanSR[0].sprite = Chr[1];
					fukidashiTR.position = new Vector3(0.32f, 2.16f, 0);
					fukitxTX.text = string.Empty;

					GameObject.Find("CharParent_JanKen").transform.position = new Vector3(-0.36f, 1.44f, 0);
					GameObject.Find("CharParent_JanKen").GetComponent<CharParent>().SetText("JAN!", 1.0f, 1.0f, 1.0f);
				}else if(gamec == 60){
					soundM.sePlay(3, 0.5f);
					soundM.sePlay(11, 1.0f);
					temanSR[0].sprite = Chr[1];

					GameObject.Find("CharParent_JanKen").GetComponent<CharParent>().SetText("KEN!", 1.0f, 1.0f, 1.0f);
				}else if((gamec == 110) || (gamec == 50)){
					temanSR[0].sprite = Chr[0];
					GameObject.Find("CharParent_JanKen").GetComponent<CharParent>().ClrText();
				}else if(gamec <= 0){
					//ボタンオンにする
					for(i = 0; i < 3; i++)
						btObj[i].SetActive(true);
					//次のフェーズ宣言
					gamef = 1;
					// Here 1 means waiting for input; any accepted press lowers it, and the <= 0
					// branch then runs on the next frame.
					gamec = 1;
				}
			}

		}else if(gamef == 1){
			//入力待機
			if(gamec == 1){
				//マウスによる入力
				if(Input.GetMouseButtonDown(0)){
					tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					col = Physics2D.OverlapPoint(tp);
					if(col != null){
						if(col.gameObject.tag == "Button_Gu"){
							myhand = 0;
							// A mouse click and a key press in the same frame can each subtract,
							// taking gamec below 0; the <= 0 check still catches it, and the last
							// hand set wins.
							gamec = gamec - 1;
						}
						if(col.gameObject.tag == "Button_Choki"){
							myhand = 1;
							gamec = gamec - 1;
						}
						if(col.gameObject.tag == "Button_Pa"){
							myhand = 2;
							gamec = gamec - 1;
						}
					}
				}
				//キーボードによる入力
				if(Input.GetButtonDown("Gu")){
					myhand = 0;
					gamec = gamec - 1;
				}
				if(Input.GetButtonDown("Choki")){
					myhand = 1;
					gamec = gamec - 1;
				}
				if(Input.GetButtonDown("Pa")){
					myhand = 2;
					gamec = gamec - 1;
				}
			}else if(gamec <= 0){
				//SEを再生
				soundM.sePlay(12, 1f);

				//自分に対する敵の出す手の確率から、敵の出す手を決める
				maxrate = Mathf.Max(enrate[0], enrate[1], enrate[2]);

				// The loop always ends because at least one entry equals the maximum. For example,
				// with enrate {2,0,2} hands 0 and 2 are equally likely and 1 is never chosen.
				do{
					enhand = Random.Range(0, 3);
				}while (enrate[enhand] != maxrate);

				//確率カウンターを更新(自分に対して負ける要素をアップ)
				enrate[(myhand + 2) % 3]++;

				//次のフェーズ宣言
				gamef = 2;
				// After enrate is updated, 91 is decremented to 90 on the next frame, which
				// triggers the reveal step.
				gamec = 91;
			}

		}else if(gamef == 2){
			//判定部分
			gamec = gamec - 1;
			// The sprite indices used below are offset by the hand value, so each hand selects its
			// own sprite.
			if(gamec == 90){
				for(i = 0; i < 3; i++)
					btObj[i].SetActive(false);
				GameObject.Find("CharParent_YourNC").GetComponent<CharParent>().SetText("YOUR", 1.0f, 1.0f, 1.0f);
				GameObject.Find("CharParent_TemanNC").GetComponent<CharParent>().SetText("TEMAN", 1.0f, 1.0f, 1.0f);
				soundM.sePlay(4, 0.5f);
				temanSR[0].enabled = true;
				temanSR[0].sprite = Chr[2];
				temanSR[1].enabled = true;
				temanSR[1].sprite = Chr[enhand + 8];
				temanSR[2].enabled = true;
				temanSR[2].sprite = Chr[enhand + 11];
				temanSR[3].enabled = false;
				handSR[0].enabled = true;
				handSR[0].sprite = Chr[myhand + 8];
				handSR[1].enabled = true;
				handSR[1].sprite = Chr[enhand + 8];
				fukitxTX.text = string.Empty;
			}else if(gamec <= 0){
				//足マンが出る確率１０％
				if(Random.Range(0, 10) == 0){
					//足マンが出た時のゲームフェーズにする
					gamef = 3;
					// The hands stay revealed but judgement is skipped; after the interlude the
					// enemy's hand is re-rolled and phase 2 runs again with the player's original
					// hand.
					gamec = 244;
					// A value of -1 lets the startle step in phase 3 run only once; that step sets
					// distime back to 0.
					distime = -1;	//色変わりイベント過去になる
				}else{
					GameObject.Find("CharParent_YourNC").GetComponent<CharParent>().ClrText();
					GameObject.Find("CharParent_TemanNC").GetComponent<CharParent>().ClrText();

					//判定(勝ったときあるいは負けたときの分岐)
					switch((enhand - myhand + 3) % 3){
					// (enhand - myhand + 3) % 3 gives 0 for a draw, 1 when the enemy's hand is one
					// above the player's, and 2 when it is two above. For example, myhand 1 and
					// enhand 2 give 1, a win.
					case 0:	//引分け
						drawc = drawc + 1;	//引分けカウンターを進める
						gamef = 0;	//最初のフェーズに返る
						gamec = 301;	//5秒待つ
						break;
					case 1:	//勝ったとき
						gamef = 4;	//勝った時のゲームフェーズにする
						gamec = 91;	//1.5秒待つ
						break;
					case 2:	//負けた時
						gamef = 6;	//負けた時のゲームフェーズにする
						gamec = 226;	//3秒待つ
						break;
					}
				}
			}

		}else if(gamef == 3){
			//足マン登場イベント
			if(gamec == 244){
				//地味に滑り込む
				ashimanTR.position = new Vector3(ashimanTR.position.x - 0.04f, ashimanTR.position.y, 0);
				// Ashiman moves 0.04 per frame; the hero starts sliding too once Ashiman reaches x
				// 0.8.
				if(ashimanTR.position.x <= 0.8f){

					//地味に腰を抜かしたぞ！
					if(distime == -1){
						soundM.sePlay(5, 0.75f);
						temanSR[0].enabled = true;
						temanSR[0].sprite = Chr[3];
						temanSR[2].enabled = false;
						distime = 0;
					}
					temanTR.position = new Vector3(temanTR.position.x - 0.04f, temanTR.position.y, 0);
				}
				//通り過ぎたら戻す
				if(ashimanTR.position.x <= -2f){
					// Once Ashiman passes x -2, both figures snap to fixed start points and switch
					// to running sprites, and gamec moves to 243.
					temanTR.position = new Vector3(-3.28f, temanTR.position.y, 0);
					ashimanTR.position = new Vector3(-2f, ashimanTR.position.y, 0);
					temanSR[0].enabled = true;
					temanSR[0].sprite = Chr[4];
					temanSR[1].enabled = false;
					temanSR[3].enabled = true;
					temanSR[3].sprite = Chr[14];
					temanSR[3].flipX = false;
					ashimanSR[0].sprite = Chr[7];
					ashimanSR[1].enabled = true;
					ashimanSR[1].sprite = Chr[14];
					ashimanSR[1].flipX = false;
					// distime now counts frames; starting from -1, the first frame of 243 makes it
					// 0, which already meets the every-fifth-frame step below.
					distime = -1;
					gamec = gamec - 1;
				}
			}else if(gamec == 243){
				//お互い駆け寄る
				temanTR.position = new Vector3(temanTR.position.x + 0.04f, temanTR.position.y, 0);
				ashimanTR.position = new Vector3(ashimanTR.position.x + 0.04f, ashimanTR.position.y, 0);
				distime = distime + 1;
				// Every fifth frame, the feet flip, the step sound plays, and the enemy hand
				// sprite cycles through the three hands using (distime / 5) % 3.
				if(distime % 5 == 0){
					soundM.sePlay(6, 0.75f);
					temanSR[3].flipX = !temanSR[3].flipX;
					ashimanSR[1].flipX = !ashimanSR[1].flipX;
					handSR[1].sprite = Chr[(distime / 5) % 3 + 8];
				}
				// Off the right edge, both figures shrink and flip and are drawn with a lower
				// sortingOrder, then walk back leftward in step 242.
				if(ashimanTR.position.x >= 3.6f){
					temanTR.position = new Vector3(2.64f, temanTR.position.y, 0);
					ashimanTR.position = new Vector3(1.76f, ashimanTR.position.y, 0);
					temanTR.localScale = new Vector3(0.01f, 0.01f, 0);
					ashimanTR.localScale = new Vector3(0.01f, 0.01f, 0);
					temanSR[0].flipX = true;
					ashimanSR[0].flipX = true;
					temanSR[0].sortingOrder = 98;
					temanSR[3].sortingOrder = 98;
					gamec = gamec - 1;
				}
			}else if(gamec == 242){
				temanTR.position = new Vector3(temanTR.position.x - 0.03f, temanTR.position.y, 0);
				ashimanTR.position = new Vector3(ashimanTR.position.x - 0.02f, ashimanTR.position.y, 0);
				distime = distime + 1;
				if(distime % 5 == 0){
					soundM.sePlay(6, 0.75f);
					temanSR[3].flipX = !temanSR[3].flipX;
					ashimanSR[1].flipX = !ashimanSR[1].flipX;
					handSR[1].sprite = Chr[(distime / 5) % 3 + 8];
				}
				// When Ashiman reaches x 0, scale, sprites, flips and sorting order return to
				// their normal values, and a random hand is shown during the blinking wait.
				if(ashimanTR.position.x <= 0f){
					pwaitSR[0].enabled = true;
					pwaitSR[1].enabled = true;
					temanTR.position = new Vector3(0, 0, 0);
					ashimanTR.position = new Vector3(1.92f, 0, 0);
					temanTR.localScale = new Vector3(0.03f, 0.03f, 0);
					ashimanTR.localScale = new Vector3(0.03f, 0.03f, 0);
					ashimanSR[0].sprite = Chr[6];
					ashimanSR[1].enabled = false;
					handSR[1].sprite = Chr[Random.Range(0, 3) + 8];
					temanSR[0].flipX = false;
					ashimanSR[0].flipX = false;
					temanSR[0].sortingOrder = 100;
					temanSR[3].sortingOrder = 100;
					gamec = gamec - 1;
				}
			}else if((gamec < 242) && (gamec > 0)){
				// The counter falls from 241 to 0 and the enemy hand toggles on every even value,
				// so it blinks every two frames.
				gamec = gamec - 1;
				if(gamec % 2 == 0){
					soundM.sePlay(7, 0.75f);
					handSR[1].enabled = !handSR[1].enabled;
				}
			}else if(gamec <= 0){
				// The new hand is uniformly random and ignores enrate, and enrate is not updated
				// again for this round.
				enhand = Random.Range(0, 3);
				pwaitSR[0].enabled = false;
				pwaitSR[1].enabled = false;

				//判定フェーズに戻す
				gamef = 2;
				// Phase 2 can start the interlude again with the same one-in-ten chance.
				gamec = 91;
			}

		}else if(gamef == 4){
			//勝ったゲームフェーズ
			gamec = gamec - 1;
			// Only the frame at 90 does the work; the rest of the phase is a wait until 0.
			if(gamec == 90){
				soundM.sePlay(8, 0.75f);
				GameObject.Find("CharParent_JanKen").transform.position = new Vector3(-0.48f, 0, 0);
				GameObject.Find("CharParent_JanKen").GetComponent<CharParent>().SetText("WIN!!", 1.0f, 1.0f, 1.0f);
				bgSR.sprite = Chr[16];
				//視界を削除
				temanSR[0].enabled = false;
				temanSR[1].enabled = false;	//見えにくいので消去する
				temanSR[2].enabled = false;
				temanSR[3].enabled = false;
				handSR[0].enabled = false;	//見えにくいので消去する
				handSR[1].enabled = false;	//見えにくいので消去する

				//勝ったらスコアを更新して引分けカウンターをリセットする
				drawc = 0;
				// Winning resets the draw streak, so the next intro shows a score line rather than
				// a draw line.
				score = score + 1;
				// Scores under 10 get a leading space, and a score of 1 gets a trailing space in
				// place of the plural "S", keeping the label the same width: " 1 WIN ", " 5 WINS",
				// "10 WINS".
				if(score >= 10){
					winCP.SetText(score.ToString() + " WINS", 1.0f, 1.0f, 1.0f);
				}else if(score >= 2){
					winCP.SetText(" " + score.ToString() + " WINS", 1.0f, 1.0f, 1.0f);
				}else{
					winCP.SetText(" " + score.ToString() + " WIN ", 1.0f, 1.0f, 1.0f);
				}
			}else if(gamec <= 0){
				// Exactly 10 wins opens the clear screen. Later wins restart at 122, which skips
				// the intro wait from 300 down to 121.
				if(score >= 11){
					//11勝以上なら続行
					gamef = 0;	//最初のフェーズに返る
					gamec = 122;
				}else if(score == 10){
					//10勝でクリア画面
					gamef = 5;	//クリアのゲームフェーズにする
					// The value 2 drops to 1 on the next frame, which builds the clear screen
					// once; the counter then stays at 0 while waiting for a button.
					gamec = 2;
				}else{
					gamef = 0;	//最初のフェーズに返る
					gamec = 301;	//5秒待つ
				}
			}

		}else if(gamef == 5){
			//ゲームクリア。おめでとう
			if(gamec > 0)
				gamec = gamec - 1;
			// Because of the > 0 guard, gamec stops at 0, and every later frame polls the two
			// buttons.
			if(gamec == 1){
				//音楽を再生
				soundM.bgmPlay(0, 0.5f);
				for(i = 3; i < 5; i++)
					btObj[i].SetActive(true);
				GameObject.Find("CharParent_JanKen").GetComponent<CharParent>().ClrText();
				temanTR.position = new Vector3(0, -0.48f, 0);
				fukidashiTR.position = new Vector3(0.32f, 0.96f, 0);
				fukitxRT.position = new Vector3(0, 1.4f, 0);
				temanSR[0].enabled = true;
				temanSR[0].sprite = Chr[5];
				fukitxTX.text = b_talk[22];
			}else if(gamec <= 0){
				//マウスによる入力
				if(Input.GetMouseButtonDown(0)){
					tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					col = Physics2D.OverlapPoint(tp);
					if(col != null){
						// Continuing keeps the score at 10, so the next win reaches 11 and uses
						// the quick restart.
						if(col.gameObject.tag == "Button_BPlay"){
							soundM.sePlay(1, 0.75f);
							//最初のフェーズに返る
							gamef = 0;
							gamec = 301;
						}
						if(col.gameObject.tag == "Button_SPlay"){
							soundM.sePlay(2, 0.75f);
							// Starting at 46 skips the LOSE display at 225; the counter reaches 45
							// on the next frame and starts the fade-out.
							gamef = 6;
							gamec = 46;
						}
					}
				}
			}

		}else if(gamef == 6){
			//エンディング
			gamec = gamec - 1;
			// The normal loss path enters at 226, so this setup runs on the first frame.
			if(gamec == 225){
				soundM.sePlay(9, 0.75f);
				GameObject.Find("CharParent_JanKen").transform.position = new Vector3(-0.48f, 1.44f, 0);
				GameObject.Find("CharParent_JanKen").GetComponent<CharParent>().SetText("LOSE!", 1.0f, 1.0f, 1.0f);
				bgSR.sprite = Chr[17];
				temanTR.position = new Vector3(0, -0.64f, 0);
				fukidashiTR.position = new Vector3(0.32f, 0.16f, 0);
				fukitxRT.position = new Vector3(0, 0.6f, 0);
				temanSR[0].enabled = true;
				temanSR[0].sprite = Chr[0];
				temanSR[1].enabled = false;
				temanSR[2].enabled = false;
				temanSR[3].enabled = false;
				handSR[0].enabled = false;
				handSR[1].enabled = false;
				// The parting line depends on the score halved and capped at 5, for indices 16 to
				// 21: for example, 0 or 1 wins give 16, and 10 or more give 21.
				fukitxTX.text = b_talk[Mathf.Min(score / 2, 5) + 16];
			}else if(gamec == 45){
				// The fade-out has 45 frames to run before the scene load at 0.
				FadeChange.isFadeOut = true;
			}else if(gamec <= 0){
				// Keeping SoundManager alive carries it into the "submit" scene.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("submit");
			}
		}

	}
}
