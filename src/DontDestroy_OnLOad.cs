/*
 * Keeps this GameObject alive across later scene loads, starting from Start.
 */
using UnityEngine;

public class DontDestroy_OnLOad : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (gameObject);
	}
}
