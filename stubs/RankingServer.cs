// Stand-in for the online ranking server, which can't be had here: at each fetch it reads the
// records, one "name,score" a line, from the file that the setting RANKING_FILE names (ranking.txt
// in the working folder by default). No file, or an empty one, gives no records.
using System.Collections.Generic;
using System.IO;

public static class RankingServer {

	public class Record {
		public string name;
		public int score;
	}

	public static List<Record> FindAll () {
		string path = System.Environment.GetEnvironmentVariable("RANKING_FILE") ?? "ranking.txt";
		List<Record> records = new List<Record>();
		if(File.Exists(path))
			foreach(string line in File.ReadAllLines(path)){
				string[] f = line.Split(',');
				if(f.Length == 2)
					records.Add(new Record { name = f[0].Trim(), score = int.Parse(f[1]) });
			}
		return records;
	}
}
