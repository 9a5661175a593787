using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The best ten scores of the ranking server: fetched, kept, and read back as text.
/// </summary>
public class QuickRanking : MonoBehaviour {

	//ランキングの記録
	private List<RankingServer.Record> ranking = new List<RankingServer.Record>();

	//ランキングをサーバーから取ってくる
	public void FetchRanking (System.Action callback) {
		ranking = RankingServer.FindAll();
		ranking.Sort((a, b) => b.score - a.score);
		if(ranking.Count > 10)
			ranking.RemoveRange(10, ranking.Count - 10);
		if(callback != null)
			callback();
	}

	//ランキングを文字列で返す
	public string GetRankingByText () {
		string text = string.Empty;
		for(int i = 0; i < ranking.Count; i++)
			text = text + (i + 1) + ". " + ranking[i].name + " " + ranking[i].score + "\n";
		return text;
	}
}
