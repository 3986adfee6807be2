/*
 * Wipes saved progress through DataHandler: locks every level and sets the current level, extra
 * steps, immunities, shield type, eaten cakes and shop counts to zero.
 */
using UnityEngine;

public class GameResetScript : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}

	public static void ResetAllGameComponent()
	{
		DataHandler.BlockAllLevel();
		DataHandler.SetAdditionalSteps(0);
		DataHandler.SetAllObstacleImunity(0);
		DataHandler.SetAllThroatImunity(0);
		DataHandler.SetBombImunity(0);
		DataHandler.SetCurrentlevel(0);
		DataHandler.SetRedThrotImunity(0);
		DataHandler.SetShieldType(0);
		// Shop item types start at 1, so i running 0 to 13 clears types 1 through 14.
		for(int i=0;i<=13;i++)
		{
			DataHandler.SetShopItemQuntity(i+1,0);
		}
		DataHandler.SetThrotImunity(0);
		DataHandler.SetTotalEatenCake(0);

	
	}

}
