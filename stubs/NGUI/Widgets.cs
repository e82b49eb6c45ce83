// Replacement for the three NGUI widgets the scripts use (NGUI is not served by any registry):
// each keeps the value a script sets; nothing is drawn, and example/ prints them as text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIFilledSprite : MonoBehaviour
{
	public float fillAmount;
}

// A sliced sprite whose size is its transform's local scale.
public class UISlicedSprite : MonoBehaviour
{
}
