using System.Collections;
using UnityEngine;

/// <summary>
/// Hit and pick-up effects for the drone camera; the messages arrive by BroadcastMessage from the
/// drone.
/// </summary>
[System.Serializable]
public class Camera_FX : MonoBehaviour
{
	public GUITexture Overlay;

	/// <summary>
	/// A few frames of small random offsets, then the camera goes back to where it was.
	/// </summary>
	public virtual IEnumerator ShakeCam ()
	{
		Vector3 pStartPos = transform.localPosition;
		for (int i = 0; i < 6; i++)
		{
			transform.localPosition = pStartPos + new Vector3(Random.Range(-0.05f, 0.05f), Random.Range(-0.05f, 0.05f), Random.Range(-0.05f, 0.05f));
			yield return null;
		}
		transform.localPosition = pStartPos;
	}

	public virtual IEnumerator ApplyCameraFX2 ()
	{
		Overlay.enabled = true;
		Overlay.animation.Play();
		yield return new WaitForSeconds(0.5f);
		Overlay.enabled = false;
	}
}
