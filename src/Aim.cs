/*
 * Each frame, hands the camera joystick's horizontal offset to the camPivot that Setup found;
 * before Setup it does nothing.
 */
using UnityEngine;

public class Aim : MonoBehaviour
{

    JoystickCS js;

    camPivot pivot;

    public void Setup()
    {
        js = GetComponent<JoystickCS>();
        pivot = FindObjectOfType<camPivot>();
    }

    void Update()
    {
        if(pivot != null)
        {
            pivot.SetDeltaMouseX(js.position.x);
        }
    }
}
