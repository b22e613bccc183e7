/// <summary>
/// Holds one leaderboard score entry: player name, points, rank, custom key-value data and dates,
/// with a new entry's date text reading "Just now".
/// </summary>
public class Playtomic_PlayerScore {

	public string Name;
	public string FBUserId;
	public double Points;
	public string Website;
	public System.Collections.Generic.Dictionary<string, string> CustomData = new System.Collections.Generic.Dictionary<string, string>();
	public System.DateTime SDate;
	public string RDate;
	public long Rank;
	public bool SubmittedOrBest;

	public Playtomic_PlayerScore()
	{
		SDate = new System.DateTime();
		RDate = "Just now";
	}
}
