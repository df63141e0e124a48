/*
 * Touch input for two square zones sized from fractions of screen width. Input is 1 while a touch
 * lies in the up zone, -1 in the down zone, and otherwise 0; it stays 0 while time is paused.
 */
using UnityEngine;

public class UpDown : MonoBehaviour
{
	public float x;
	public float y;

	public float width;

	public Texture2D up;
	public Texture2D down;

	private float xC;
	private float yC;
	public float widthC;

	private Rect rUp;
	private Rect rDown;

	public float input;

	void Start()
	{
		widthC = Screen.width*width;
		xC = (Screen.width*x);
		yC = (Screen.height - widthC*3);

		rUp = new Rect(xC,Screen.height-(yC+widthC),widthC,widthC);
		rDown = new Rect(xC,Screen.height-(yC+widthC*3),widthC,widthC);
	}

	void Update ()
	{
		input = 0;
		if(Time.timeScale != 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if(Contains(touch.position,rUp))
				{
					input = 1;
				}
				else if(Contains(touch.position,rDown))
				{
					input = -1;
				}
			}
		}
	}

	bool Contains(Vector2 v, Rect r)
	{
		// Strict comparisons, so a touch exactly on an edge counts as outside.
		return v.x > r.x && v.x < r.x + r.width && v.y > r.y && v.y < r.y + r.height;
	}

	void OnGUI()
	{
		if(Time.timeScale != 0)
		{
		}
	}
}
