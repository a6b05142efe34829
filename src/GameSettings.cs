/*
 * Holds settings that outlive scene loads. With dontDestroy set, the first instance persists and
 * any later copy destroys its own object, so all scenes share one Instance. Other scripts read
 * controlsType, selectedCar and the PlayerPrefs key names from it.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public static GameSettings Instance;
    public ControlsType controlsType;
    public int selectedCar;
    public bool dontDestroy = true;
    public string totalDistancePrefName = "TotalDistance";
    public string currentDistancePrefName = "CurrentDistance";

	void Awake()
    {
		if(dontDestroy)
		{
			if(Instance != null)
			{
				Destroy(gameObject);
			}
			else
			{
				Instance = this;
				DontDestroyOnLoad(this);
			}
		}
		else
		{
			Instance = this;
		}

        selectedCar = 0;
    }

	void Start () 
    {
	
	}

	void Update ()
    {
	
	}

    public void ReloadNormalBanner()
    {
    }

    public void ShowInterstitialBanner()
    {
    }

    public void SaveToLeaderBoard()
    {
    }
}
