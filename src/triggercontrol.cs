/*
 * Marks the ball as holed when an object tagged ball enters this trigger, playing both clips. The
 * isInHole guard stops repeats until the flag is cleared for the next hole.
 */
using UnityEngine;

[System.Serializable]
public class triggercontrol : MonoBehaviour
{

    public AudioClip ballInHole;
    public AudioClip apSound;
    public AudioSource m_audio;

    public virtual void  Start ()
    {
        m_audio = GetComponent<AudioSource>();
    }

    public virtual void  OnTriggerEnter ( Collider ball  )
    {
        if(!GolfGameManager.isInHole && ball.gameObject.tag == "ball")
        {
            m_audio.PlayOneShot(ballInHole);
            m_audio.PlayOneShot(apSound);
            GolfGameManager.isInHole = true;
        }
    }
    
}
