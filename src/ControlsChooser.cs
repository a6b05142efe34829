/*
 * Shows or hides a panel for choosing controls. Picking an option stores it in the persistent
 * GameSettings instance and loads the scene named game, where GameUIController reads it to enable
 * the matching control set.
 */
using UnityEngine;

public class ControlsChooser : MonoBehaviour
{
    public GameObject controlsContainer;
    
    void Start()
    {
    }

    void Update()
    {
    }

    public void OpenControlsChooser()
    {
        controlsContainer.SetActive(true);
    }

    public void CloseControlsChooser()
    {
        controlsContainer.SetActive(false);
    }

    public void SelectAcceleration()
    {
        GameSettings.Instance.controlsType = ControlsType.Accelerometer;
        Application.LoadLevel("game");
    }

    public void SelectSimpleControls()
    {
        GameSettings.Instance.controlsType = ControlsType.Simple;
        Application.LoadLevel("game");
    }

}
