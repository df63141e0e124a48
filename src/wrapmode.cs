/*
 * Makes the attached Animation loop and starts it playing when the object wakes.
 */
using UnityEngine;

[System.Serializable]
public class wrapmode : MonoBehaviour {
	public Animation m_animation;
	
	public void Awake () {
		m_animation = GetComponent<Animation>();
		m_animation.wrapMode = WrapMode.Loop;
		m_animation.Play();
	}
}
