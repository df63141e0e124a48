/*
 * Keeps a camera pivot on the ball and turns it about the vertical axis from mouse input. It also
 * picks the ball shadow projector's ignored layers from what lies below. SetDeltaMouseX stores the
 * latest mouse delta, which Update scales by 1.5 and applies as yaw each frame while the game is
 * playing.
 */
using UnityEngine;

[System.Serializable]
public class camPivot : MonoBehaviour
{

    public float sensitivity;
    public float deltaMouseX;
    public GameObject ballObject;
    public GameObject bShadow;
    public float deltaMouseX2;

    public virtual void  Start ()
    {
        ballObject = GameObject.FindWithTag("ball");
        // Starts aligned with the ball's rotation, so the first view matches the spawn direction.
        transform.rotation = ballObject.transform.rotation;
        bShadow.GetComponent<Projector>().ignoreLayers = 1280;
        var aimer = GameObject.Find("Camera");
        if(aimer != null){
            aimer.SendMessage("Setup");
        }
    }

    public virtual void  SetDeltaMouseX ( float dmx  )
    {
        deltaMouseX2 = dmx;
    }
    
    public virtual void  OnDrawGizmos ()
    {
        Gizmos.DrawIcon(transform.position, "camcontrol.png");
    }

    public virtual void  Update ()
    {
        deltaMouseX = deltaMouseX2*1.5f;
        if(GolfGameManager.playing)
        {
            transform.position = ballObject.transform.position;
            transform.Rotate(0, deltaMouseX, 0);
        }

        //raycast down from ball to get bshadow ignoreLayers
        RaycastHit hit;
        // The mask changes only when the ray hits something; with no hit it keeps its last value.
        if(Physics.Raycast(transform.position,Vector3.down, out hit))
        { 
            if(hit.collider.tag == "terrain" || hit.collider.name == "Terrain")
            {
                bShadow.GetComponent<Projector>().ignoreLayers = 0x100;
            }
            else
            {
                bShadow.GetComponent<Projector>().ignoreLayers = 1280;
            }
        }
    }
    
}
