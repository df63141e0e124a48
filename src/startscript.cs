using UnityEngine;

[System.Serializable]
public class startscript : MonoBehaviour
{

    public GameObject ball;
    public GameObject camControl;

    public virtual void  Start () {
        var newBall = ((GameObject)(Instantiate(ball, transform.position, transform.rotation)));
        var newCamControl = ((GameObject)(Instantiate(camControl, transform.position, transform.rotation)));
    }

}
