/*
 * Opens the configured URL when NGUI sends OnClick to this object.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour
{
    public string andoidURL;

	void Awake()
    {
    }

    void OnClick()
    {
        Application.OpenURL(andoidURL);
    }
}
