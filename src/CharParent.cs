using UnityEngine;

/// <summary>
/// Bitmap text: one child sprite per character, taken from Font and laid out left to right from this
/// object's position.
/// </summary>
public class CharParent : MonoBehaviour {

	//文字の素材を登録する配列(スペースからZまで)
	public Sprite[] Font;

	//文字を表示する
	public void SetText (string text, float r, float g, float b) {
		ClrText();
		for(int i = 0; i < text.Length; i++){
			GameObject chr = new GameObject("Chr" + i);
			chr.transform.parent = transform;
			// 0.24 a character, so text placed at -0.12 * (length - 1) is centred.
			chr.transform.position = new Vector3(transform.position.x + i * 0.24f, transform.position.y, transform.position.z);
			SpriteRenderer chrSR = chr.AddComponent<SpriteRenderer>();
			chrSR.sprite = Font[text[i] - ' '];
			chrSR.color = new Color(r, g, b, 1.0f);
		}
	}

	//文字を消す
	public void ClrText () {
		foreach(Transform chr in transform)
			Destroy(chr.gameObject);
	}
}
