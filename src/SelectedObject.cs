/*
 * Copies the material of the skin object stored in Utility onto every GameObject tagged ball,
 * doing nothing when Utility or that stored object is missing.
 */
using UnityEngine;

public class SelectedObject : MonoBehaviour
{
    public GameObject getMatFrom;
    public GameObject[] setMatOn;

    public void SetBallSkin()
    {
        if(Utility.instance == null || Utility.instance.selectedObject == null)
        {
            return;
        }
        getMatFrom = Utility.instance.selectedObject;
        setMatOn = GameObject.FindGameObjectsWithTag("ball");
        foreach(GameObject g in setMatOn)
        {
            g.GetComponent<Renderer>().material = getMatFrom.GetComponent<Renderer>().material;
        }
    }
}
