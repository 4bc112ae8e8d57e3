using UnityEngine;

/***
 *  player preference storage: saves the max value of the Level Number.
 *  toggles and reads the sound state.
 * 
 */
public class PlayerPrefManager : MonoBehaviour
{
    //  Preference keys
    private const string PRODUCT_ID_KEY = "pkg_num";
    private const string LEVEL_KEY = "level";
    private const string SOUND_KEY = "SOUND";

    // This function toggles the sound on and off.
    public static void SetSoundOnOff()
    {
        Debug.Log (" GetsounAS " + GetSoundState () + " R" + (GetSoundState ()? 1 : 0));
        // The new value is the inverse of the current one, so calling this twice restores the
        // original state. With no stored value the first call turns sound off.
        PlayerPrefs.SetInt (SOUND_KEY, (!GetSoundState ()) ? 1 : 0);
        Debug.Log (" GetsounAS " + GetSoundState () + " AF" + (GetSoundState ()? 1 : 0));
        PlayerPrefs.Save ();
    }
    // Returns whether the sound is on.
    public static bool GetSoundState ()
    {
        // Sound counts as on when the key has never been written, because the default is 1; any
        // nonzero stored value also reads as on.
        return PlayerPrefs.GetInt(SOUND_KEY, 1) == 0 ? false : true;
    }
    //  This function saves the level number if it is higher than the stored max.
    public static void SetMaxLevelNumber(int levelNumber)
    {
        // Only a strictly higher level is written, so replaying an earlier level never lowers the
        // stored max.
        if (levelNumber > GetMaxLevelNumber ()) {
            PlayerPrefs.SetInt (LEVEL_KEY, levelNumber);
            PlayerPrefs.Save ();
        }

    }



    public static int GetMaxLevelNumber()
    {
        // Returns 1 before anything is saved, so the first level is always treated as reached.
        return PlayerPrefs.GetInt (LEVEL_KEY, 1);
    }



 
}
