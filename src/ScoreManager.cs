/*
 * Shows a score as digit sprites, with one Image per character of the zero-padded number.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
    public List<Sprite> NumberSprites;
    public List<Image> ListSprites;
    int index;
    string str = string.Empty;

    public void SetNumber(int score)
    {
        // Pads to five digits, so 42 becomes "00042", and each character indexes NumberSprites.
        str = score.ToString("00000");
        for (index = 0; index < ListSprites.Count; index++)
        {
            ListSprites[index].sprite = NumberSprites[System.Convert.ToByte(str[index].ToString())];
        }
    }
}
