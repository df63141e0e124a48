/*
 * Shows an aiming arrow by swapping this object's material each frame. The visible material is
 * used only while the ball is fully at rest, not in the hole, and shots remain.
 */
using UnityEngine;

[System.Serializable]
public class arrow : MonoBehaviour
{

    public Material matArrow;
    public Material matInvisible;
    public Renderer m_renderer;

    public virtual void  Start ()
    {
        m_renderer = GetComponent<Renderer>();
    }

    public virtual void  Update ()
    {
        if(ballControl.speedX == 0 && ballControl.speedY == 0 && ballControl.speedZ == 0 && !GolfGameManager.isInHole && GolfGameManager.shotsLeft > 0)
        {
            m_renderer.material = matArrow;
        }
        else
        {
            m_renderer.material = matInvisible;            
        }
    }

}
