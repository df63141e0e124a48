/*
 * Spawns the ball and the camControl prefab at this marker's position and rotation when the scene
 * starts.
 */
using UnityEngine;

[System.Serializable]
public class startscript : MonoBehaviour
{

    public GameObject ball;
    public GameObject camControl;

    public virtual void  Start () {
        Instantiate(ball, transform.position, transform.rotation);
        Instantiate(camControl, transform.position, transform.rotation);
    }

}
