using UnityEngine;

/// <summary>
/// Text item; callers reach its GUIText through guiText.
/// </summary>
public class GUIItemText : GUIItem
{
}
