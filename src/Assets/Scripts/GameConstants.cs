/*
 * Holds static values shared between the game scenes and wraps PlayerPrefs for data that must
 * survive a restart. Plain static fields last only for the running session, while the properties
 * read and write PlayerPrefs keys on every access. Scores are kept per user by appending
 * UserInfo.Email to each game's key prefix, so the current email must be set before scores are
 * read or written.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {
		
	public static float Game5Speed = -0.1f;
	
	public static int Game1_Score = 0;
	
	public static int Game4_Lives = 0;
	public static int Game5_Lives = 0;
		
	public static int Game5Temp = 50;
	public static int Game5Gold = 0;
	
	public static int MainScore{
	get{
		// Each of the five reads goes to PlayerPrefs, and a key never written reads as 0, so a new
		// user totals 0.
		return Game1Score + Game2Score + Game3Score + Game4Score + Game5Score;
	}	
	}
	
        public static bool IsFirstTimePlaying
        {
            get
            {
                // A missing key reads as 0, so this flag and the level flags below start out
                // false.
                return (PlayerPrefs.GetInt("IsFirstTimePlaying") == 1);
            }
            set
            {
                PlayerPrefs.SetInt("IsFirstTimePlaying", value ? 1 : 0);
                PlayerPrefs.Save();
            }
        }

	public static int Game1Score{
		get{
			return PlayerPrefs.GetInt("GAME1_SCORE" + UserInfo.Email);
		}
        set
        {
			// The score setters do not call PlayerPrefs.Save, unlike the flag setters, so the
			// write reaches disk on the next save or when the application quits.
			PlayerPrefs.SetInt("GAME1_SCORE" + UserInfo.Email , value);
        }
	}
	public static int Game2Score{
		get{
			return PlayerPrefs.GetInt("GAME2_SCORE" + UserInfo.Email);
		}
        set
        {
			PlayerPrefs.SetInt("GAME2_SCORE" + UserInfo.Email , value);
        }
	}
	public static int Game3Score{
		get{
			return PlayerPrefs.GetInt("GAME3_SCORE" + UserInfo.Email);
		}
        set
        {
			PlayerPrefs.SetInt("GAME3_SCORE" + UserInfo.Email , value);
        }
	}
	public static int Game4Score{
		get{
			return PlayerPrefs.GetInt("GAME4_SCORE" + UserInfo.Email);
		}
        set
        {
			PlayerPrefs.SetInt("GAME4_SCORE" + UserInfo.Email , value);
        }
	}
	public static int Game5Score{
		get{
			return PlayerPrefs.GetInt("GAME5_SCORE" + UserInfo.Email);
		}
        set
        {
			PlayerPrefs.SetInt("GAME5_SCORE" + UserInfo.Email , value);
        }
	}
	
	public static bool IsLevel2Unlocked{
		get{
            return PlayerPrefs.GetInt("IsLevel2Unlocked") == 1;
		}
        set
        {
            PlayerPrefs.SetInt("IsLevel2Unlocked", value ? 1 : 0);
            PlayerPrefs.Save();
        }
	}
	
	public static bool IsLevel3Unlocked{
		get
		{
            return PlayerPrefs.GetInt("IsLevel3Unlocked") == 1;
		}
        set
        {
            PlayerPrefs.SetInt("IsLevel3Unlocked", value ? 1 : 0);
            PlayerPrefs.Save();
        }
	}
	
	public static bool IsLevel4Unlocked{
		get{
            return PlayerPrefs.GetInt("IsLevel4Unlocked") == 1;
		}
        set
        {
            PlayerPrefs.SetInt("IsLevel4Unlocked", value ? 1 : 0);
            PlayerPrefs.Save();
        }
	}
	
	public static bool IsLevel5Unlocked{
		get{
            return PlayerPrefs.GetInt("IsLevel5Unlocked") == 1;
		}
        set
        {
            PlayerPrefs.SetInt("IsLevel5Unlocked", value ? 1 : 0);
            PlayerPrefs.Save();
        }
	}
	
	public static bool IsLevel6Unlocked{
		get{
            return PlayerPrefs.GetInt("IsLevel6Unlocked") == 1;
		}
        set
        {
            PlayerPrefs.SetInt("IsLevel6Unlocked", value ? 1 : 0);
            PlayerPrefs.Save();
        }
	}
	
	
	/// <summary>
	/// Unlike the properties, these fields are not stored in PlayerPrefs and go back to their
	/// initial values when the application starts again.
	/// </summary>
	public static bool isNotFirstTime = false;
	
	public static bool  LoggingByEMail=false;
	
        public static string PlayerPost{
		get
		{
			// Appending string.Empty turns a null result into an empty string, so callers always
			// get a non-null value.
			return PlayerPrefs.GetString("PlayerPost") + string.Empty;
		}
		set
		{
			PlayerPrefs.SetString("PlayerPost", value);
			PlayerPrefs.Save();
		}

	}
}
