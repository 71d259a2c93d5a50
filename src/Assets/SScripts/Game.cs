using UnityEngine;

public class Game {

    /// <summary>
    /// Number of mystery boxes collected.
    /// </summary>
    public static int MysteryBoxCount {
        get {
            return PlayerPrefs.GetInt("MBCOUNT"+UserInfo.Email);
        }

        set
        {
            PlayerPrefs.SetInt("MBCOUNT"+UserInfo.Email, value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Increments the number of mystery boxes collected if this box hasn't been collected yet.
    /// </summary>
	/// <param name="mbName">Mystery Box Name</param>
	public static void MysteryBoxCollected(string mbName)
    {
        if(!WasMysteryBoxCollected(mbName))
        {
            PlayerPrefs.SetInt(mbName + "_collected" + UserInfo.Email, 1);
            MysteryBoxCount++;

            Debug.Log(string.Format("Mystery box Collected! Count is now: {0}", MysteryBoxCount));
        }
    }

    public static bool WasMysteryBoxCollected(string mbName)
    {
        return PlayerPrefs.GetInt(mbName + "_collected" + UserInfo.Email) == 1;
    }
}
