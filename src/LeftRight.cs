/*
 * Turns touches on two on-screen squares into a steering value: input is -1 on the left square, 1
 * on the right and 0 otherwise, reset every frame.
 */
using UnityEngine;

public class LeftRight : MonoBehaviour 
{

	public float x;
	public float y;
	public float width;

	public Texture2D left;
	public Texture2D right;

	// values to be calculated once
	float xC;
	float yC;
	public float widthC;

	public float input;

	Rect rLeft;
	Rect rRight;

	void Start()
	{
		widthC = Screen.width * width;
		xC = Screen.width * x;
		yC = Screen.height - widthC*2;	
		// y works out to widthC from the bottom, in touch coordinates; 1000x600 with width 0.1 and
		// x 0.05 gives 100 px squares at x 50 and 250, y 100.
		rLeft = new Rect(xC, Screen.height - (yC+widthC),widthC, widthC);
		rRight = new Rect(xC + widthC*2, Screen.height - (yC+widthC), widthC, widthC);
	}

	void Update ()
	{
		input = 0;
		if (Time.timeScale != 0)
		{

			// Get the new touches
			Touch[] touches = Input.touches;
			
			// When several touches are down, the last one over a square wins.
			foreach (Touch t in touches)
			{
				// If touch is on the left button
				if (Contains(t.position, rLeft))
				{
					input = -1;
				}
				else if (Contains(t.position, rRight))
				{
					input = 1;
				}
			}
		}
	}

	bool Contains(Vector2 v, Rect r)
	{
		return (v.x > r.x && v.x < r.x + r.width && v.y > r.y && v.y < r.y + r.height);
	}


	void OnGUI()
	{
		if (Time.timeScale != 0 && DGameManager.instance != null && !DGameManager.instance.playing)
			return;
	}

}
