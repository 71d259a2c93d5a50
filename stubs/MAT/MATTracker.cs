// Stand-in for the MobileAppTracking install tracker on Intro's matTracker object: keeps that the install was tracked.
using UnityEngine;

public class MATTracker : MonoBehaviour
{
	public int installsTracked;

	void TrackInstallMessage()
	{
		// This only counts; no install is reported to the tracker's service.
		installsTracked++;
		Debug.Log("MAT: install tracked");
	}
}
