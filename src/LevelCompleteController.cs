/*
 * Shows a star rating when the level-complete view is enabled. LEVEL_TOTAL_TIME is scored against
 * a limit of 30 below level 10 and 120 from level 10 on, then the first starsGet sprites turn
 * yellow and the rest gray.
 */
using UnityEngine;

public class LevelCompleteController : MonoBehaviour {
	public UISprite[] starsSprite;
	int starsGet=0;

	void OnEnable () {
        Debug.Log("Time : " + Constants.LEVEL_TOTAL_TIME);
        if (Constants.CURRENT_LEVEL<10)
        {
            // Under the limit earns 3 stars, exactly the limit 2, above it 1; for example, 45 on
            // level 3 gives 1 star.
            if (Constants.LEVEL_TOTAL_TIME < 30)
            {
                starsGet = 3;
            }
            else if (Constants.LEVEL_TOTAL_TIME == 30)
            {
                starsGet = 2;
            }
            else
            {
                starsGet = 1;
            }
        }
        if (Constants.CURRENT_LEVEL >= 10)
        {
            if (Constants.LEVEL_TOTAL_TIME < 120)
            {
                starsGet = 3;
            }
            else if (Constants.LEVEL_TOTAL_TIME == 120)
            {
                starsGet = 2;
            }
            else
            {
                starsGet = 1;
            }
        }





		
		
		for(int i=0;i<starsSprite.Length;i++){
			if(i<starsGet){
				starsSprite[i].spriteName="Yellow_Star";
			}else{
				starsSprite[i].spriteName="Gray_Star";
			}
		}
	}
	
	
	void Update () {
		
	}
}
