/*
 * Holds the three Text fields for one high-score row.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScoreScript : MonoBehaviour {

    public Text Index;
    public Text PlayerName;
    public Text PlayerScore;
}
