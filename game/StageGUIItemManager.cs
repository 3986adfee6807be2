/*
 * Shows which stages are unlocked from the total star count. Stage 2 unlocks at 35 stars, stage 3
 * at 85 and stage 4 at 135. It also sets _iMaxCleareStage, which StageSelectionBG reads before it
 * opens a stage. Locked stages show how many stars are still needed.
 */
using UnityEngine;

public class StageGUIItemManager : ScrollAndPaging
{
    /// <summary>
    /// Highest unlocked stage. It keeps the inspector value when fewer than 35 stars are collected.
    /// </summary>
    public int _iMaxCleareStage = 1;
    
    public GameObject _stage2;
    public GameObject _stage3;
    public GameObject _stage4;
    
    public Texture _stageClear2;
    public Texture _stageClear3;
    public Texture _stageClear4;
    
    public GameObject _stageText2;
    public GameObject _stageText3;
    public GameObject _stageText4;
    
    // Use this for initialization
    void Start()
    {
        int totalStarCollected = DataHandler.GetTotalStarNo();
        
        // The four ranges below do not overlap, so exactly one branch runs. For example, 50 stars
        // unlocks stage 2, shows 35 for stage 3 and 85 for stage 4, and sets the maximum to 2.
        if ( totalStarCollected < 35 )
        {
            _stageText2.guiText.text = string.Empty + ( 35 - totalStarCollected );
            _stageText3.guiText.text = string.Empty + ( 85 - totalStarCollected );
            _stageText4.guiText.text = string.Empty + ( 135 - totalStarCollected );
        }

        if ( totalStarCollected >= 35 && totalStarCollected < 85 )
        {
            _stage2.guiTexture.texture = _stageClear2;
            _stageText3.guiText.text = string.Empty + ( 85 - totalStarCollected );
            _stageText4.guiText.text = string.Empty + ( 135 - totalStarCollected );

            _iMaxCleareStage = 2;
        }

        if ( totalStarCollected >= 85 && totalStarCollected < 135 )
        {
            _stage2.guiTexture.texture = _stageClear2;
            _stage3.guiTexture.texture = _stageClear3;
            _stageText4.guiText.text = string.Empty + ( 135 - totalStarCollected );

            _iMaxCleareStage = 3;
        }
        
        if ( totalStarCollected >= 135 )
        {
            _stage2.guiTexture.texture = _stageClear2;
            _stage3.guiTexture.texture = _stageClear3;
            _stage4.guiTexture.texture = _stageClear4;

            _iMaxCleareStage = 4;
        }

        // Scrolling is set up after the textures and texts have been assigned.
        InitScroll();
    }

    private void ManageStageTextures()
    {

    }
    
    public override void OnSelectedEvent( GUIItem item )
    {
    }

    /// <summary>
    /// StageSelectionBG adds 1 to this page number to form the stage number.
    /// </summary>
    public int GetPageNo()
    {
        return miCurPage;
    }
}
