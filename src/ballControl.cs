/*
 * Drives the golf ball. A two-click power meter sets hitPower, HitBall pushes the ball along the
 * flattened camera view, and terrain contact or falling below a set height puts it back at the
 * last shot spot. Update calls CheckSpeed first, so the static speed fields that other scripts
 * read are fresh before any rest test. The meter and the hit only work while all three speeds are
 * exactly zero. hitPosition is the shared reset point, written at Start and on every hit.
 */
using UnityEngine;

[System.Serializable]
public class ballControl : MonoBehaviour
{

    public Vector3 camDirection;
    public GameObject camObject;
    public int clicks;
    [System.NonSerialized]
    public static float hitPower;
    public bool powerDown;
    public Vector3 hitPosition;
    public Texture2D[] pBar;
    public Texture2D pBarWrapper;
    public GUISkin gSkin;
    [System.NonSerialized]
    public static bool ballMove;
    /// <summary>
    /// Copies of the rigidbody velocity taken in CheckSpeed. Exact zero means at rest, because
    /// CheckSpeed snaps slow movement to zero.
    /// </summary>
    [System.NonSerialized]
    public static float speedX;
    [System.NonSerialized]
    public static float speedY;
    [System.NonSerialized]
    public static float speedZ;
    public AudioClip ahhhhSound;
    public AudioClip ballHitSound;
    private AudioSource m_audio;
    private Rigidbody m_rigidbody;
    private bool outOfCourse;
    private float counter;

    public bool useDelay = false;
    public float terrainDelay = 0;
    public bool clicked = false;

    public float maxHitPower = 18;
    public float incrementPower = 9;
    public float time = 0;
    public bool ballMoving = false;

    public virtual void  Start ()
    {
        m_audio = GetComponent<AudioSource>();
        m_rigidbody = GetComponent<Rigidbody>();
        hitPosition = transform.position;
        // Setup is sent to an object named Shoot only if the scene has one.
        var shooter = GameObject.Find("Shoot");
        if(shooter != null){
            shooter.SendMessage("Setup");
	    }
        GolfGameManager.instance.SetupBall();
    }

    /// <summary>
    /// Only sets a flag. Update counts it on a frame when the ball is at rest, so a click made
    /// while the ball moves is dropped.
    /// </summary>
    public virtual void  Click (){
    	if(!ballMoving){
	        clicked = true;
	    }
    }

    public virtual void  Update ()
    {
        CheckSpeed();
        ballMoving = true;
        if(speedX == 0 && speedY == 0 && speedZ == 0 && !outOfCourse)
        {
            ballMoving = false;
            if(!GolfGameManager.isInHole && GolfGameManager.playing)
            {
                // Game over waits five real-time seconds after the last hit, measured from the
                // time stored in HitBall.
                if(GolfGameManager.shotsLeft <= 0 && Time.realtimeSinceStartup - time > 5)
                { 
                    GolfGameManager.instance.GameOver();
                }
                else if(GolfGameManager.shotsLeft > 0)
                {
                    // The first counted click starts the meter (clicks 1) and the second fires the
                    // shot (clicks 2).
                    if(clicked)
                    {
                        clicks++;
                        clicked = false;
                        if(clicks == 2)
                        {
                            HitBall();
                        }
                    }

                    // Releasing the right mouse button cancels a charged shot.
                    if(Input.GetMouseButtonUp(1))
                    {
                        clicks = 0;
                        hitPower = 0;
                    }
                    if(clicks == 1)
                    {
                        // Ping-pong meter: with incrementPower 9 and maxHitPower 18, power climbs
                        // for about two seconds. powerDown then keeps it falling for about two
                        // seconds until it reaches 0, and climbing starts again.
                        if(hitPower < maxHitPower && !powerDown)
                        {
                            hitPower += incrementPower*Time.deltaTime;
                        }
                        else 
                        {
                            powerDown = true;
                            if(hitPower > 0 && powerDown)
                            {
                                hitPower -= incrementPower*Time.deltaTime;
                            }
                            else
                            {
                                powerDown = false;
                            }
                        }
                    }
                }
            }
            // Same click and meter handling, gated by the testhole menu value instead of by shots
            // left or playing.
            if(!GolfGameManager.isInHole && testhole.menu == testhole.gameMenu)
            {
                if(clicked)
                {
                    clicks++;
                    clicked = false;
                    if(clicks == 2)
                    {
                        HitBall();
                    }
                }

                if(Input.GetMouseButtonUp(1))
                {
                    clicks = 0;
                    hitPower = 0;
                }

                if(clicks == 1)
                {
                    if(hitPower < maxHitPower && !powerDown)
                    {
                        hitPower += incrementPower*Time.deltaTime;
                    }
                    else 
                    {
                        powerDown = true;
                        if(hitPower > 0 && powerDown)
                        {
                            hitPower -= incrementPower*Time.deltaTime;
                        }
                        else
                        {
                            powerDown = false;
                        }
                    }
                }
            }
        }
        // Delayed reset: counter adds elapsed seconds, so with terrainDelay 2 the ball keeps
        // moving about two seconds after touching terrain before it is put back.
        if(useDelay && outOfCourse)
        {
            if(counter<terrainDelay)
            {
                counter += 1*Time.deltaTime;
            }
            else
            {
                outOfCourse = false;
                counter = 0;
                transform.position = hitPosition;
                m_audio.PlayOneShot(ahhhhSound);
                m_rigidbody.velocity = Vector3.zero;
            }
        }
        // Falling below the height published by falllimit resets at once and also clears any
        // pending delayed reset.
        if(transform.position.y < falllimit.fallLimit)
        {
            transform.position = hitPosition;
            m_audio.PlayOneShot(ahhhhSound);
            m_rigidbody.velocity = Vector3.zero;
            counter = 0;
            outOfCourse = false;
        }
    }

    public virtual void  OnGUI ()
    {
        if(GolfGameManager.playing)
        {
            GUI.skin = gSkin;
            // Scales a fixed 1024 by 768 layout to the real screen size.
            GUI.matrix = Matrix4x4.Scale (new Vector3(Screen.width/1024.0f, Screen.height/768.0f, 1));
            if(clicks == 1)
            {
                GUI.DrawTexture(new Rect(448, 268, 64, 70), pBarWrapper);
                // pBar needs an entry for each rounded power value reached, from 0 up to about
                // maxHitPower.
                GUI.DrawTexture(new Rect(448, 268, 64, 70), pBar[(int)Mathf.Round(hitPower)]);
            }
        }
    }

    public virtual void  CheckSpeed ()
    {
        // Any speed at or below 0.07 is zeroed, so the ball comes to a full stop instead of
        // creeping.
        if(!(m_rigidbody.velocity.magnitude > 0.07f)){
            m_rigidbody.velocity = Vector3.zero;
        }


        speedX = m_rigidbody.velocity.x;
        speedY = m_rigidbody.velocity.y;
        speedZ = m_rigidbody.velocity.z;

    }
  
    public virtual void  HitBall ()
    {
        camObject = GameObject.FindWithTag("ballCam");
        camDirection = camObject.transform.forward;
        // Dropping the vertical part keeps the shot level. Normalizing it then makes hitPower
        // alone set the impulse size.
        camDirection.y = 0;
        hitPosition = transform.position;
        // Stored 0.2 above the ball, so a reset places it just over the spot it was hit from.
        hitPosition.y = hitPosition.y + 0.2f;
        GolfGameManager.instance.HitBall();
        time = Time.realtimeSinceStartup;
        m_audio.PlayOneShot(ballHitSound);
        m_rigidbody.AddForce(camDirection.normalized*hitPower, ForceMode.Impulse);
        // Cleared only after AddForce; clearing earlier would make the impulse zero.
        clicks = 0;
        hitPower = 0;
    }

    public virtual void  OnCollisionEnter ( Collision col  )
    {
        
        // Contact with the object named Terrain, or with anything tagged terrain, counts as out of
        // course.
        if(col.gameObject.name == "Terrain" || col.gameObject.tag == "terrain")
        {
            if(!useDelay)
            {
                transform.position = hitPosition;
                m_audio.PlayOneShot(ahhhhSound);
                m_rigidbody.velocity = Vector3.zero;
            }
            else
            {
                outOfCourse = true;
            }
        }
    }
    
}
