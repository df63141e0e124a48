// Stand-in for the on-screen joystick script that the game's touch controls use (a Standard Assets script
// that is not part of the project). Its area (GUI coordinates) and texture are set by the scene. tapCount is
// the number of touches that began in the area and are still held; position is the held touch's offset from
// the area's centre, -1..1 on each axis (up is positive).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class JoystickCS : MonoBehaviour
{
	public Rect area;
	public Texture2D texture;
	public int tapCount;
	public Vector2 position;

	List<int> fingers = new List<int>();

	void Update()
	{
		fingers.RemoveAll(f => !Input.touches.Any(t => t.fingerId == f));
		tapCount = 0;
		position = Vector2.zero;
		foreach (Touch touch in Input.touches)
		{
			Vector2 point = new Vector2(touch.position.x, Screen.height - touch.position.y);
			if (touch.phase == TouchPhase.Began && area.Contains(point)) fingers.Add(touch.fingerId);
			if (!fingers.Contains(touch.fingerId)) continue;
			tapCount++;
			Vector2 offset = point - area.center;
			position = new Vector2(Mathf.Clamp(offset.x / (area.width / 2), -1, 1), Mathf.Clamp(-offset.y / (area.height / 2), -1, 1));
		}
	}

	void OnGUI()
	{
		GUI.DrawTexture(area, texture);
	}
}
