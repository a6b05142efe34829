/*
 * Shows the best run distance that GameController saves under TotalDistance, or 0 if none is
 * stored.
 */
using UnityEngine;

public class LoadBestScore : MonoBehaviour
{
    public UILabel bestScore;
	void Start ()
    {
        bestScore.text = PlayerPrefs.GetInt("TotalDistance",0).ToString();
    }
}
