/*
 * Holds the player's immunity counters, which absorb hits from bombs, throats and sinking tiles,
 * and applies power-ups that add to them. Start loads every counter from DataHandler, and each
 * change is written straight back so the values carry between levels. A hit first spends the most
 * specific counter that covers it, then the broader ones; when none is left it plays the death
 * animation on the object tagged Mumma and fails the level through the LevelManger on this same
 * GameObject. After each spent charge, CheckPlayerImunity hides the shield once all five counters
 * are zero.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour 
{
	/// <summary>
	/// Each charge absorbs one hit; _allTroatImunity covers both throat kinds and
	/// _allObstacleImunity covers every hazard.
	/// </summary>
	public int _bombImunity;
	public int _RedthroatImunity;
	public int _throatImunity;
	public int _allTroatImunity;
	public int _allObstacleImunity;

    public int _totalNofCake;
	/// <summary>
	/// Indexed by player type 1 to 5 in CraetePlayerType, so the array needs at least six entries.
	/// </summary>
	public Texture2D[] _playerTexture;

    private GameObject _gamePlaySound;
 
	// Use this for initialization
	void Start ()
    {
        _gamePlaySound = GameObject.Find("GamePlaySound");
        _bombImunity = DataHandler.GetBombImunity();
        _RedthroatImunity = DataHandler.GetRedThrotImunity();
        _throatImunity = DataHandler.GetThrotImunity();
        _allTroatImunity = DataHandler.GetAllThroatImunity();
        _allObstacleImunity = DataHandler.GetAllObstacleImunity();
	}
	
	public void PlayerKilledByBomb()
	{
        // Both covering counters must be used up for the hit to kill; the hit total below is
        // raised only when the player survives.
        if (_bombImunity <= 0 && _allObstacleImunity <= 0)
        {
            GameObject.FindGameObjectWithTag("Mumma").GetComponent<playerAnimation>().CatDieAnimation();
            gameObject.GetComponent<LevelManger>().Levelfaild();
            return;
        }

        DataHandler.SetTotalBomHit(DataHandler.GetTotalBomHit() + 1);

        // The bomb charge is spent before the general one: with bomb 1 and all-obstacle 3, the
        // first hit leaves 0 and 3, the second 0 and 2.
        if (_bombImunity != 0)
        {
            _bombImunity--;           
            DataHandler.SetBombImunity(_bombImunity);
            CheckPlayerImunity();
        }
        else
        {
            _allObstacleImunity--;
            DataHandler.SetAllObstacleImunity(_allObstacleImunity);
            CheckPlayerImunity();
        }
	}
	
	public void PlayerKilledBySinkingTile()
	{
        // Sinking tiles are covered only by the all-obstacle charge.
        if (_allObstacleImunity <= 0)
        {
            GameObject.FindGameObjectWithTag("Mumma").GetComponent<playerAnimation>().CatDieAnimation();
            gameObject.GetComponent<LevelManger>().Levelfaild();
            return;
        }
        _allObstacleImunity--;
        DataHandler.SetAllObstacleImunity(_allObstacleImunity);
        CheckPlayerImunity();
	}
	
	public void PlayerKilledByRedThrot()
	{       
        // The sound plays before the check, so it is heard whether the hit is absorbed or kills.
        _gamePlaySound.GetComponent<GamePlaySound>().TroatKilledSound();
       
        if (_RedthroatImunity <= 0 && _allTroatImunity <= 0 && _allObstacleImunity<=0)
        {
            GameObject.FindGameObjectWithTag("Mumma").GetComponent<playerAnimation>().CatDieAnimation();
            gameObject.GetComponent<LevelManger>().Levelfaild();
            return;
        }

        DataHandler.SetTotalThronHit(DataHandler.GetTotalThronHit() + 1);

        // Spending order is red throat, then all throats, then all obstacles; for example counters
        // 0, 2, 1 become 0, 1, 1.
        if (_RedthroatImunity != 0)
        {
            _RedthroatImunity--;
            DataHandler.SetRedThrotImunity(_RedthroatImunity);
            CheckPlayerImunity();
        }
        else if (_allTroatImunity != 0)
        {
            _allTroatImunity--;
            DataHandler.SetAllThroatImunity(_allTroatImunity);
            CheckPlayerImunity();
        }
        else
        {
            _allObstacleImunity--;
            DataHandler.SetAllObstacleImunity(_allObstacleImunity);
            CheckPlayerImunity();
        }
	}
	
	public void PlayerKilledByThrot()
	{
        _gamePlaySound.GetComponent<GamePlaySound>().TroatKilledSound();
        if (_throatImunity <= 0 && _allTroatImunity <= 0 && _allObstacleImunity <= 0)
        {
            GameObject.FindGameObjectWithTag("Mumma").GetComponent<playerAnimation>().CatDieAnimation();
            gameObject.GetComponent<LevelManger>().Levelfaild();
            return;
        }

        DataHandler.SetTotalThronHit(DataHandler.GetTotalThronHit() + 1);

        // Same order as the red throat hit, with the plain throat charge spent first.
        if (_throatImunity != 0)
        {
            _throatImunity--;
            DataHandler.SetThrotImunity(_throatImunity);
            CheckPlayerImunity();
        }
        else if (_allTroatImunity != 0)
        {
            _allTroatImunity--;
            DataHandler.SetAllThroatImunity(_allTroatImunity);
            CheckPlayerImunity();
        }
        else
        {
            _allObstacleImunity--;
            DataHandler.SetAllObstacleImunity(_allObstacleImunity);
            CheckPlayerImunity();
        }	
	}
	
	public void AddPlayerPower(int power)
	{
		// Ids 1 to 5 change the player type and skin, 6 to 8 add a shield, 9 to 13 add extra
		// steps; any other id does nothing.
		switch(power)
		{
		// Gun powerups
		case 1: // Bomb x 2
                // The skin and shield picture are set before the counter grows; the new type is
                // also persisted so later scenes start with it.
                CraetePlayerType(1);
                _bombImunity += 2;
                DataHandler.SetBombImunity(_bombImunity);
                DataHandler.SetPlayerType(1);		
			break;
		case 2: // Throtel x 3
				CraetePlayerType(2);
                _throatImunity += 3;
				DataHandler.SetThrotImunity(_throatImunity);
                DataHandler.SetPlayerType(2);
			break;
		case 3: // Redthroat x 3
                CraetePlayerType(3);
                _RedthroatImunity += 3;
                DataHandler.SetRedThrotImunity(_RedthroatImunity);
                DataHandler.SetPlayerType(3);
			break;
		case 4: // AllThroat x 3
                CraetePlayerType(4);
                _allTroatImunity += 3;
				DataHandler.SetAllThroatImunity(_allTroatImunity);
                DataHandler.SetPlayerType(4);
			break;
		case 5: // All Obs x 3
                CraetePlayerType(5);
                _allObstacleImunity += 3;
                DataHandler.SetAllObstacleImunity(_allObstacleImunity);
                DataHandler.SetPlayerType(5);
			break;
		// Shield 
		case 6: // Shield 1 (All obstacles) x 2
                // Shields add charges without changing the player type.
                AddPlayerShield(6);
                _allObstacleImunity += 2;
                DataHandler.SetAllObstacleImunity(_allObstacleImunity);
			break;
		case 7: // Shield 2 (All obstacles) x 3
                AddPlayerShield(7);
                _allObstacleImunity += 3;
                DataHandler.SetAllObstacleImunity(_allObstacleImunity);
			break;
		case 8: // Shield 3 (All throats) x 5
                AddPlayerShield(8);
                _allTroatImunity += 5;
                DataHandler.SetAllThroatImunity(_allTroatImunity);
			break;
		// Sliper 
		case 9: // Sliper 1
                // The slipper is shown before the step total is raised, so its picture comes from
                // the id rather than the stored total. Example: with 3 stored steps, id 10 shows
                // slipper 10 and stores 13.
                AddPlayerSliper(9);
                DataHandler.SetAdditionalSteps(DataHandler.GetAdditionalSteps() + 5);
			break;
		case 10: // Sliper 2 
                AddPlayerSliper(10);
                DataHandler.SetAdditionalSteps(DataHandler.GetAdditionalSteps() + 10);
			break;
		case 11: // Sliper 3 
                AddPlayerSliper(11);
                DataHandler.SetAdditionalSteps(DataHandler.GetAdditionalSteps() + 15);
			break;
		case 12: // Sliper 4 
                AddPlayerSliper(12);
                DataHandler.SetAdditionalSteps(DataHandler.GetAdditionalSteps() + 20);
			break;
		case 13: // Sliper 5 
                AddPlayerSliper(13);
                // This amount is above the 99999 threshold that ShliperCheck maps to slipper 13.
                DataHandler.SetAdditionalSteps(DataHandler.GetAdditionalSteps() + 999999999);
			break;
		default:
			break;
		}
	}
	
	public void CraetePlayerType(int type)
	{
        // Each of these helpers looks up the player by the Mumma tag and does nothing when it is
        // absent.
        GameObject mumma = GameObject.FindGameObjectWithTag("Mumma");
        if (mumma == null)
        {
            return;
        }
        mumma.renderer.material.mainTexture = _playerTexture[type];
        // Storing the type on playerAnimation makes its move, think and death animations switch to
        // the matching frame set.
        mumma.GetComponent<playerAnimation>()._catType = type;
        mumma.GetComponent<PlayerShieldSliperHandler>().ActivatePlayerShield(type);
	}
	
	public void AddPlayerShield(int type)
	{
        GameObject mumma = GameObject.FindGameObjectWithTag("Mumma");
        if (mumma == null)
        {
            return;
        }
        // The id is handed over through a field; InitialisePlayerPower reads it and resets it to
        // 0.
        mumma.GetComponent<PlayerShieldSliperHandler>()._shieldNo = type;
        mumma.GetComponent<PlayerShieldSliperHandler>().InitialisePlayerPower();
    }
	
	public void AddPlayerSliper(int type)
	{
        GameObject mumma = GameObject.FindGameObjectWithTag("Mumma");
        if (mumma == null)
        {
            return;
        }
        mumma.GetComponent<PlayerShieldSliperHandler>()._sliperNo = type;
        mumma.GetComponent<PlayerShieldSliperHandler>().InitialisePlayerPower();
    }


    private void CheckPlayerImunity()
    {
        // This method only hides the shield; showing it again is left to the power-up calls and
        // ShieldCheck.
        if (_bombImunity == 0 && _RedthroatImunity == 0 && _throatImunity == 0 && _allTroatImunity == 0 && _allObstacleImunity == 0)
        {
            GameObject mumma = GameObject.FindGameObjectWithTag("Mumma");
            if (mumma == null)
            {
                return;
            }
            mumma.GetComponent<PlayerShieldSliperHandler>().StopShieldProtection();
        }
    
    }
}
