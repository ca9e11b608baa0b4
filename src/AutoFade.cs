using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen to a colour, loads a level, then fades back and removes itself.
/// </summary>
[System.Serializable]
public class AutoFade : MonoBehaviour
{
	private Texture2D pTexture;

	private Color pColor;

	private float pAlpha;

	public static void LoadLevel (int level, float fadeOutTime, float fadeInTime, Color color)
	{
		// The fader lives on its own object so it survives the level load.
		GameObject fadeObj = new GameObject("AutoFade");
		DontDestroyOnLoad(fadeObj);
		AutoFade fade = (AutoFade) fadeObj.AddComponent(typeof(AutoFade));
		fade.pColor = color;
		fade.pTexture = new Texture2D(1, 1);
		fade.StartCoroutine(fade.Fade(level, fadeOutTime, fadeInTime));
	}

	private IEnumerator Fade (int level, float fadeOutTime, float fadeInTime)
	{
		while (pAlpha < 1)
		{
			pAlpha = Mathf.Clamp01(pAlpha + Time.deltaTime / fadeOutTime);
			yield return null;
		}
		Application.LoadLevel(level);
		while (pAlpha > 0)
		{
			pAlpha = Mathf.Clamp01(pAlpha - Time.deltaTime / fadeInTime);
			yield return null;
		}
		Destroy(gameObject);
	}

	public virtual void OnGUI ()
	{
		// The texture is tinted with the fade colour and alpha through GUI.color.
		GUI.color = new Color(pColor.r, pColor.g, pColor.b, pAlpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pTexture);
	}
}
