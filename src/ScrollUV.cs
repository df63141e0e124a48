/*
 * Scrolls the renderer's main texture offset at separate X and Y speeds.
 */
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour {
	public float scrollSpeed_X = 0.5f;
	public float scrollSpeed_Y = 0.5f;
	public Renderer m_renderer;
	
	public void Start () {
		m_renderer = GetComponent<Renderer>();
	}
	
	public void Update () {
		// The offset comes from total elapsed time, so at speed 0.5 it reaches 1.0 after two
		// seconds.
		float offset_x = Time.time * scrollSpeed_X;
		float offset_y = Time.time * scrollSpeed_Y;
		m_renderer.material.mainTextureOffset = new Vector2(offset_x,offset_y);
	}
}
