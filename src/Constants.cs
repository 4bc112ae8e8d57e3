/*
 * Static settings and flags read across scripts, plus helpers that pass menu switches and sound
 * requests to their managers.
 */
using UnityEngine;

public class Constants
{
    public static int CURRENT_LEVEL = 1;
    public static int TOTAL_LEVELS = 27;
    public static int ANGLE_INCREMENT = 2; 
    public static float CURRENT_FPS = 1f;
    public static bool isAndroidBuild = true;

    public static float LEVEL_TOTAL_TIME;
    public static bool IS_COLLIDED;
    public static bool IS_GAME_STARTED;

    public static string FACEBOOK_URL = "https://www.facebook.com/gallalixstudios?fref=ts&ref=br_tf";
    public static string GAME_MARKET_URL = "market://details?id=com.gallalix.airplane.pilot.stunt";
    public static string OTHER_GAMES_MARKET_URL = "https://play.google.com/store/apps/developer?id=Gallalix+Games";

    /// <summary>
    /// On each call, finds the object tagged MenuManager, so one with a MenuManager component must
    /// be in the scene, or the call throws.
    /// </summary>
    public static void SwitchMenu(int state)
    {
        MenuManager menuManager =
            GameObject.FindGameObjectWithTag("MenuManager").GetComponent<MenuManager>();
        menuManager.setNextMenu(state);
    }

    /// <summary>
    /// SoundManager.instance must be assigned before this is called.
    /// </summary>
    public static void PlaySound(int state)
    {
        SoundManager.instance.PlaySound(state);
    }
}
