/*
 * Plain holder for one leaderboard row's rank, name and score, which ScoreLine.ShowScore reads.
 */
using UnityEngine;

public class ScoreLineData {
	public int Rank{ set; get;}
	public string Name{ set; get;}
	public uint Score{ set; get;}
}
