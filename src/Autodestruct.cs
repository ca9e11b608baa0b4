/*
 * Waits TimeDestrucy seconds after the component starts, then destroys its own game object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Autodestruct : MonoBehaviour
{
    public	int		TimeDestrucy;
	// Use this for initialization
	public IEnumerator Start() 
	{
		yield return new WaitForSeconds(TimeDestrucy);
    	Destroy(gameObject);
    }
}
