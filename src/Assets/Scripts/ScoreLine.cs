/*
 * Shows or hides one leaderboard row made of three child text labels for rank, name and score.
 * Awake caches the labels by child name. ShowScore writes a row's values, commits each mesh and
 * makes it visible. HideAll only turns rendering off.
 */
using UnityEngine;

public class ScoreLine : MonoBehaviour {
	tk2dTextMesh lblRank;
	tk2dTextMesh lblName;
	tk2dTextMesh lblScore;

	void Awake()
	{		
		lblRank = transform.Find( "lblRank" ).GetComponent<tk2dTextMesh>( );
		lblName = transform.Find( "lblName" ).GetComponent<tk2dTextMesh>( );
		lblScore = transform.Find( "lblScore" ).GetComponent<tk2dTextMesh>( );
	}
	
	// Update is called once per frame
	void Update ()
	{	
	
	}

	void ShowScore( ScoreLineData scoreData )
	{
		lblRank.text = scoreData.Rank.ToString( );
		// Commit rebuilds the tk2d mesh from the new text, so each label is committed before it is
		// shown.
		lblRank.Commit( );
		lblRank.renderer.enabled = true;
		
		lblName.text = scoreData.Name;
		lblName.Commit( );
		lblName.renderer.enabled = true;
		
		lblScore.text = scoreData.Score.ToString( );
		lblScore.Commit( );
		lblScore.renderer.enabled = true;
	}
	
	void HideAll( )
	{
		// If any label is still unset, for example when this runs before Awake, the child lookup
		// is repeated here.
		if( lblRank == null || lblName == null || lblScore == null )
		{
			lblRank = transform.Find( "lblRank" ).GetComponent<tk2dTextMesh>( );
			lblName = transform.Find( "lblName" ).GetComponent<tk2dTextMesh>( );
			lblScore = transform.Find( "lblScore" ).GetComponent<tk2dTextMesh>( );
		}
		lblRank.renderer.enabled = false;
		
		lblName.renderer.enabled = false;
		
		lblScore.renderer.enabled = false;
	}
}
