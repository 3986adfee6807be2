using UnityEngine;

/// <summary>
/// Image item; callers reach its GUITexture through guiTexture.
/// </summary>
public class GUIItemImage : GUIItem
{
}
