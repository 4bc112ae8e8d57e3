/*
 * Places the camera every frame. While MenuManager reports the main or level-selection menu, it
 * pins the camera to a fixed spot. Before the game starts it leaves the camera in place. Otherwise
 * it follows the target 8 units ahead in x, with a clamped height.
 */
using UnityEngine;

public class CamraMovement : MonoBehaviour
{
    public GameObject target;
    public bool isTestMode;
	void Start () 
    {
        
	}
    void Update()
    {
        if (MenuManager.CURRENT_STATE == MenuManager.MAIN_MENU ||
        MenuManager.CURRENT_STATE == MenuManager.LEVEL_SELECTION_MENU)
        {
            // Test mode skips both the menu pin and the wait for game start.
            if (!isTestMode)
            {
                transform.position = new Vector3(0, 1.25f, 2.622402f);
                return;
            }
        }

        if (!Constants.IS_GAME_STARTED && !isTestMode)
        {
            return;
        }

        // Height stays 4 above the target, kept between 1 and 12. For example, a target y of 10
        // gives 14, which is clamped to 12.
        float newY = target.transform.position.y + 4;
        if (newY < 1f)
        {
            newY = 1f;
        }
        else if (newY > 12f)
        {
            newY = 12f;
        }
        float newX = target.transform.position.x;
        transform.position = new Vector3(newX + 8, newY, transform.position.z);
    }

}
