/*
 * Drives the in-game HUD. On Start it shows either the simple or the accelerometer controls,
 * according to the stored setting. GameController then calls it each frame with speed, gear and
 * distance to turn the speedometer needle and set the labels.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour
{    
    public static GameUIController Instance;

    public GameObject accelerometerControls;
    public GameObject simpleControls;
    
    private GameSettings gameSettings;
    
    public UILabel gearLabel;
    public UILabel distanceLabel;
    
    public Transform speedometerSprite;
    private Vector3 speedometerRotation;
    public Vector2 speedometerAngles = new Vector2(132, -132);

    public float nStep = 0.5f;
    
    void Awake()
    {
        Instance = this;
        speedometerRotation = new Vector3(0f, 0f, speedometerAngles.x);
    }
    
    void Start()
    {
        gameSettings = GameSettings.Instance;
        ChooseControlType();
    }

    void Update () 
    {
    
    }
    
    void ChooseControlType()
    {
        switch (gameSettings.controlsType)
        {
            case ControlsType.Simple:
            simpleControls.SetActive(true);
            accelerometerControls.SetActive(false);
            break;
            case ControlsType.Accelerometer:
            simpleControls.SetActive(false);
            accelerometerControls.SetActive(true);
            break;
        }
    }
    
    public void UpdateGearLabel(int gearValue, float speedValue)
    {
        // Gears are shown counting from 1, so a gearValue of 0 reads 1.
        string Gear = (gearValue + 1).ToString();
        
        // With nStep 0.5, speed -1 shows R and 0.2 shows P; exactly 0.5 or -0.5 falls through to
        // the gear number.
        if (speedValue < -nStep)
        {
            Gear = "R";
        }
        else if (speedValue < nStep && speedValue > -nStep)
        {
            Gear = "P";
        }
            
        gearLabel.text = Gear;
    }

    public void UpdateDistanceLabel(int value)
    {
        distanceLabel.text = value.ToString();
    }

    public void UpdateSpeedometer(float value)
    {
        // Each unit of speed turns the needle 10 degrees from 132 toward -132: speed 10 gives 32,
        // speed 30 clamps to -132, and negative speed stays at 132.
        float speedometerValue = Mathf.Clamp(speedometerAngles.x - value*10f, speedometerAngles.y, speedometerAngles.x);
        speedometerRotation.z = speedometerValue;
        speedometerSprite.localRotation = Quaternion.Euler(speedometerRotation);
    }
}
