/*
 * Shows the shield and slipper overlays on the player and picks their pictures either from saved
 * DataHandler values or from an id handed in by PlayerManager. Start and InitialisePlayerPower
 * rebuild both overlays from the stored counters and step total; the id fields then override that
 * choice once and are cleared.
 */
using UnityEngine;

public class PlayerShieldSliperHandler : MonoBehaviour 
{
	/// <summary>
	/// Shield ids 6 to 8 index _shieldsTexture from 0, slipper ids 9 to 13 index _sliperTexture
	/// from 0, and player types 1 to 5 index _playerShields from 0.
	/// </summary>
	public Texture[] _shieldsTexture;
	public Texture[] _sliperTexture;
    public Texture[] _playerShields;

	public GameObject _shield;
	public GameObject _shlipre;
	
	public int _shieldNo;
	public int _sliperNo;

	// Use this for initialization
	void Start () 
	{
        ShieldCheck();
        ShliperCheck();
	}
	
	/// <summary>
	/// The saved-state checks run first, then the newly set ids override the textures they picked.
	/// Each id is applied once, so a later call shows only what the saved state still holds.
	/// </summary>
	public void InitialisePlayerPower()
	{
        ShieldCheck();
        ShliperCheck();
        SetShield( _shieldNo);
        SetSliper(_sliperNo);
        _shieldNo = 0;
        _sliperNo = 0;
		
	}
	
	
	private void SetShield(int sNo)
	{
        // Ids outside the range, including the 0 left after a reset, leave the overlay untouched,
        // which lets InitialisePlayerPower call both setters unconditionally.
        if (sNo < 6 || sNo > 8)
        {
            return;
        }
        _shield.renderer.material.mainTexture = _shieldsTexture[sNo-6];
        _shield.SetActive(true);
	}
	private void SetSliper(int sNo)
	{
        if (sNo < 9 || sNo > 13)
        {
            return;
        }
        _shlipre.renderer.material.mainTexture = _sliperTexture[sNo -9];
        _shlipre.SetActive(true);
        
	}
    public void ActivatePlayerShield(int plType)
    {
        // Type 0 is the default player and has no shield picture; types 1 to 5 map to indices 0 to
        // 4, so type 3 uses _playerShields[2].
        if (plType == 0)
        {
            return;
        }
        _shield.renderer.material.mainTexture = _playerShields[plType - 1];
        _shield.SetActive(true);
    
    }

    public void StopShieldProtection()
    {
        _shield.SetActive(false);
    }

    public void StopSliperSteps()
    {
        _shlipre.SetActive(false);
    }

    public void ShieldCheck()
    {       
        if (DataHandler.GetAllObstacleImunity() > 0 ||                 
            DataHandler.GetAllThroatImunity() > 0 ||                
            DataHandler.GetBombImunity() > 0 ||
            DataHandler.GetAllThroatImunity() > 0 ||
            DataHandler.GetRedThrotImunity() > 0 ||
            DataHandler.GetThrotImunity() > 0)
        {
            _shield.SetActive(true);
            Debug.Log("Having imunity");
        }

        // When several counters are set, the first match in this order wins, so red throat beats
        // throat, bomb, all obstacles and all throats; the indices match ActivatePlayerShield's
        // type minus one.
        if (DataHandler.GetRedThrotImunity() > 0)
        {
            _shield.renderer.material.mainTexture = _playerShields[2];
            _shield.SetActive(true);
        }
        else if (DataHandler.GetThrotImunity() > 0)
        {
            _shield.renderer.material.mainTexture = _playerShields[1];
            _shield.SetActive(true);
        }
        else if (DataHandler.GetBombImunity() > 0)
        {
            _shield.renderer.material.mainTexture = _playerShields[0];
            _shield.SetActive(true);
        }
        else if (DataHandler.GetAllObstacleImunity() > 0)
        {
            _shield.renderer.material.mainTexture = _playerShields[4];
            _shield.SetActive(true);
        }
        else if (DataHandler.GetAllThroatImunity() > 0)
        {
            _shield.renderer.material.mainTexture = _playerShields[3];
            _shield.SetActive(true);
        }
        else
        {
            _shield.SetActive(false);
        }
    }
    private void ShliperCheck()
    {      
        int addsteps = DataHandler.GetAdditionalSteps();
        // The stored step total picks the slipper: 1–5 gives 9, 6–10 gives 10, 11–15 gives 11,
        // 16–9999 gives 12, and 99999 or more gives 13; a total of 7 therefore shows
        // _sliperTexture[1].
        if (addsteps > 0 && addsteps <= 5)
        {
            SetSliper(9);
        }

        if (addsteps > 5 && addsteps <= 10)
        {
            SetSliper(10);
        }
        if (addsteps > 10 && addsteps <= 15)
        {
            SetSliper(11);
        }
        if (addsteps > 15 && addsteps <= 9999)
        {
            SetSliper(12);
        }
        if (addsteps >= 99999)
        {
            SetSliper(13);
        }
        if (addsteps <= 0)
        {
            _shlipre.SetActive(false);
        }
    }
}
