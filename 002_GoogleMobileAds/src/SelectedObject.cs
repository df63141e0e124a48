using UnityEngine;

public class SelectedObject : MonoBehaviour
{
    public GameObject getMatFrom;
    public GameObject[] setMatOn;
}
