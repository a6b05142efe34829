// Stand-in for NGUI's widgets: components with plain fields; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public float alpha = 1f;
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}

public class UI2DSprite : MonoBehaviour
{
}
