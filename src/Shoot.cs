/*
 * Sends one Click message to the spawned ball per joystick tap. Setup must run first to find both,
 * and clicked blocks repeats until the tap count returns to zero.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{

    JoystickCS js;

    GameObject inputControl;

    bool clicked = false;

	// Use this for initialization
	void Start ()
    {
	}

    public void Setup()
    {
        js = GetComponent<JoystickCS>();
        inputControl = GameObject.Find("ball(Clone)");
    }

    void Update()
    {
        if(inputControl != null && js.tapCount > 0 && !clicked)
        {
            inputControl.SendMessage("Click");
            clicked = true;
        }
        if(js.tapCount == 0)
        {
            clicked = false;
        }
    }
}
