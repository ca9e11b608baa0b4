using UnityEngine;

/// <summary>
/// Touch joystick on a GUITexture: position is -1..1 on each axis from the texture centre.
/// </summary>
[System.Serializable]
public class Joystick : MonoBehaviour
{
	public Vector2 position;

	public int tapCount;

	public virtual void Update ()
	{
		// With no touch on the texture both stay zero.
		position = Vector2.zero;
		tapCount = 0;
		foreach (Touch touch in Input.touches)
		{
			if (guiTexture.HitTest(touch.position))
			{
				Rect rect = guiTexture.GetScreenRect();
				float halfWidth = rect.width / 2;
				float halfHeight = rect.height / 2;
				position.x = Mathf.Clamp((touch.position.x - (rect.x + halfWidth)) / halfWidth, -1, 1);
				position.y = Mathf.Clamp((touch.position.y - (rect.y + halfHeight)) / halfHeight, -1, 1);
				tapCount = touch.tapCount;
				break;
			}
		}
	}
}
