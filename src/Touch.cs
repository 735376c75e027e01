/*
 * Turns a single swipe on the ball into a kick. When a touch begins it records the start time and
 * position; when it ends it applies a force from the swipe and moves the players' and camera's
 * animators to the kick. A timer started in Start forces a miss if no swipe ends within 1.6 s. The
 * miss hands control to the ball's Animator and Ball components and disables this one.
 */
using UnityEngine;

public class Touch : MonoBehaviour
{
    //tools on mouse position
    private bool oneTap = false;
    private Vector2 startPos, endPos, direction;
    private float touchTimeStart, touchTimeFinish, timeInterval;

    //Systema
    [SerializeField] private float throwForceInXandY;

    [SerializeField] private float throwForceInZ;
    
    //componentes
    private Rigidbody rb;

    [SerializeField] float timerGameOver;



    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Starts the 0.8 s camera cue and the 1.6 s timeout from when this component starts.
        timerGameOver = 0;
       
    }

    // Update is called once per frame
    void Update()
    {
        timerGameOver += Time.deltaTime;
        
        // A timeout runs the same animator, tutorial and sound steps as a swipe, but plays the
        // ball's header-miss animation instead of applying force.
        if (timerGameOver > 1.6f && oneTap == false)
        {
            GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("CabeceadaPart2", true);

            GameObject.Find("Player1").GetComponent<Animator>().SetBool("isJump", false);

            GameObject.Find("GameSystem").GetComponent<GameSystem>().tuto.SetActive(false);

            GetComponent<Animator>().SetBool("ErrouRedCabeceada", true);
            
            
            FMODUnity.RuntimeManager.PlayOneShot("event:/Sfx/chute_de_bola", transform.position);
            


            GameObject.Find("Main Camera").GetComponent<Animator>().SetBool("Chuta", false);

            // Disabling this component stops Update, so the timeout branch runs only once.
            gameObject.GetComponent<Touch>().enabled = false;
            gameObject.GetComponent<Animator>().enabled = true;

            gameObject.GetComponent<Ball>().enabled = true;

        }else if(timerGameOver > 0.8f && oneTap == false)
            GameObject.Find("Main Camera").GetComponent<Animator>().SetBool("Chuta", true);

        // Only the first touch is read, and its start is recorded on every new press until a swipe
        // finishes.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                touchTimeStart = Time.time;
                startPos = Input.GetTouch(0).position;
            }
        }
        

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && oneTap == false)
            {
                

                oneTap = true;

                touchTimeFinish = Time.time;

                timeInterval = touchTimeFinish - touchTimeStart;

                endPos = Input.GetTouch(0).position;

                // direction is start minus end, so the negated value below pushes the ball the way
                // the finger moved; an upward swipe gives a positive Y force.
                direction = startPos - endPos;

                // The rigidbody must stop being kinematic first, or AddForce would have no effect.
                rb.isKinematic = false;

                // Z force is inversely proportional to swipe duration. With throwForceInZ 50, a
                // 0.25 s swipe gives 200 and a 0.5 s swipe gives 100.
                rb.AddForce(-direction.x * throwForceInXandY, -direction.y * throwForceInXandY, throwForceInZ / timeInterval);

                GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("CabeceadaPart2", true);

                GameObject.Find("Player1").GetComponent<Animator>().SetBool("isJump", false);

                GameObject.Find("GameSystem").GetComponent<GameSystem>().tuto.SetActive(false);

                FMODUnity.RuntimeManager.PlayOneShot("event:/Sfx/chute_de_bola", transform.position);

                GameObject.Find("Main Camera").GetComponent<Animator>().SetBool("Chuta", false);
                
            }
            
        }
      
        
    }
}
