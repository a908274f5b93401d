/*
 * Holds a popup's label text, character and image path; any omitted constructor argument leaves
 * its field empty.
 */
using UnityEngine;

public class CPopupInfo
{
    public string labelText;
    public string character = string.Empty;
    public string imagePath = string.Empty;

    public CPopupInfo(string character = "", string imagePath = "", string labelText = "")
    {
        this.character = character;
        this.imagePath = imagePath;
        this.labelText = labelText;
    }
}
