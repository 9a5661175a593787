using UnityEngine;

/// <summary>
/// One BGM source that loops and one SE source whose clips play over each other; ready in Awake,
/// since other scripts call it from their Start.
/// </summary>
public class SoundManager : MonoBehaviour {

	//各素材を登録する配列
	public AudioClip[] bgm;	//BGM
	public AudioClip[] se;	//SE(00-12)

	private AudioSource bgmAS;
	private AudioSource seAS;

	void Awake () {
		bgmAS = gameObject.AddComponent<AudioSource>();
		bgmAS.loop = true;
		seAS = gameObject.AddComponent<AudioSource>();
	}

	//BGMを再生
	public void bgmPlay (int n, float vol) {
		bgmAS.clip = bgm[n];
		bgmAS.volume = vol;
		bgmAS.Play();
	}

	//BGMを止める
	public void bgmStop () {
		bgmAS.Stop();
	}

	//SEを再生
	public void sePlay (int n, float vol) {
		seAS.PlayOneShot(se[n], vol);
	}
}
