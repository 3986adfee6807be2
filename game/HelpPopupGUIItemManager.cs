/*
 * Shows a help popup texture chosen by level number and closes it on "Close". Some levels have a
 * second page. GeneratePopupForLevel sets extraPopup and the index of the follow-up texture. The
 * first selection while settled then starts NextPopup instead of closing. After the swap, a later
 * "Close" closes the screen.
 */
using UnityEngine;
using System.Collections;

public class HelpPopupGUIItemManager : GUIItemsManager
{
    public Texture[] _infoText;
    public GameObject _text;
    [SerializeField] private bool extraPopup = false;
    [SerializeField] private int index;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// While extraPopup is set, any selected item, "Close" included, moves to the second page
    /// instead of closing.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
            if ( extraPopup)
                    {
                StartCoroutine(NextPopup());
                return;        
            }

            if ( item.name == "Close" && !extraPopup )
            {
                _screenManager.closeScreenManager();
            }
        }
    }

    /// <summary>
    /// Only the listed levels change the texture. Any other number keeps the previous texture and
    /// clears extraPopup. For example, level 1 shows _infoText[0] and keeps index 1, so the second
    /// page is _infoText[1]. Level 11 shows _infoText[4] and then _infoText[5].
    /// </summary>
    public void GeneratePopupForLevel(int levelNo)
    {
        // Cleared first so that only the two-page levels below set it again.
        extraPopup = false;
        switch (levelNo)
        {
            case 1:   //tutorial 1 1
                _text.guiTexture.texture = _infoText[0];
                extraPopup = true;
                index = levelNo;
                break;
            case 2:
               _text.guiTexture.texture = _infoText[2];
                break;
            case 5:
                _text.guiTexture.texture = _infoText[3];
                break;
            case 11:   //tutorial 2 2
                _text.guiTexture.texture = _infoText[4];
                extraPopup = true;
                index = 5;
                break;
            case 21:   //tutorial 3 3
                _text.guiTexture.texture = _infoText[6];
                break;
            case 22:   //tutorial 4 4
                _text.guiTexture.texture = _infoText[7];
                break;
            case 41:   //tutorial 5 5
                _text.guiTexture.texture = _infoText[8];
                break;
            case 61:   //tutorial 6 6
                _text.guiTexture.texture = _infoText[9];
                break;
        }
    }

    /// <summary>
    /// After a half-second delay, shows the stored follow-up texture and clears extraPopup, so the
    /// next "Close" closes the screen.
    /// </summary>
    IEnumerator NextPopup()
    {
        yield return new WaitForSeconds(0.5f);
        extraPopup = false;
        _text.guiTexture.texture = _infoText[index];
    }
}
