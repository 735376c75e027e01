/*
 * Quick-time prompt tied to the shared counter GameSystem.chutaso. A successful press
 * (chamaAnimation) increments the counter and starts the next step of the play: a pass at 1, then
 * at 2 a jump and header, with the tutorial object shown the first time. A miss (failedAnimation)
 * picks the ball's miss animation from the current counter value and then resets the counter to 0.
 * Either path destroys this prompt.
 */
using UnityEngine;

public class Quicktime : MonoBehaviour
{
    [SerializeField] private float time;
    [SerializeField] private float sizeButton;

    [SerializeField] private GameObject ball;

    [SerializeField] private GameObject prefabQuickTime;

    /// <summary>
    /// Set once the player has succeeded, so a later failedAnimation on this same prompt plays no
    /// miss.
    /// </summary>
    private bool stopDestruction = false;

    public void failedAnimation()
    {
        if (stopDestruction == false)
        {
            // The counter is the number of earlier successes. At 0 it plays ErrouRed, at 1
            // ErrouBlue, and at 2 ErrouRedCabeceada. The ball is looked up by its Bola tag each
            // time.
            switch (GameObject.Find("GameSystem").GetComponent<GameSystem>().chutaso)
            {
                case 0:
                    ball = GameObject.FindGameObjectWithTag("Bola");
                    ball.GetComponent<Animator>().SetBool("ErrouRed", true);

                    FMODUnity.RuntimeManager.PlayOneShot("event:/Sfx/muro", transform.position);

                    Destroy(this.gameObject);
                    
                    break;

                case 1:
                    ball = GameObject.FindGameObjectWithTag("Bola");
                    ball.GetComponent<Animator>().SetBool("ErrouBlue", true);

                    FMODUnity.RuntimeManager.PlayOneShot("event:/Sfx/muro", transform.position);

                    Destroy(this.gameObject);
                    
                    break;

                case 2:
                    ball = GameObject.FindGameObjectWithTag("Bola");
                    ball.GetComponent<Animator>().SetBool("ErrouRedCabeceada", true);

                    FMODUnity.RuntimeManager.PlayOneShot("event:/Sfx/muro", transform.position);

                    Destroy(this.gameObject);
                    
                    break;
            }
            // Destroy is deferred to the end of the frame, so this reset still runs. Any counter
            // value other than 0–2 skips the switch and the Destroy but is still reset here.
            GameObject.Find("GameSystem").GetComponent<GameSystem>().chutaso = 0;
        }

    }

    public void chamaAnimation()
    {
        // The counter lives on GameSystem rather than on this prompt, so it carries across
        // successive prompt instances. Each check below reads the value after this increment.
        GameObject.Find("GameSystem").GetComponent<GameSystem>().chutaso++;
        stopDestruction = true;

        if (GameObject.Find("GameSystem").GetComponent<GameSystem>().chutaso == 1)
        {
            ball = GameObject.FindGameObjectWithTag("Bola");
            FMODUnity.RuntimeManager.PlayOneShot("event:/Sfx/passe_de_bola", transform.position);

            GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("passe", true);
        }
        if (GameObject.Find("GameSystem").GetComponent<GameSystem>().chutaso == 2)
        {
            ball = GameObject.FindGameObjectWithTag("Bola");
            FMODUnity.RuntimeManager.PlayOneShot("event:/Sfx/pulo", transform.position);

            // isblock makes the tutorial object appear only on the first time the counter reaches
            // 2, not on every later header.
            if (GameObject.Find("GameSystem").GetComponent<GameSystem>().isblock == false)
            {
                GameObject.Find("GameSystem").GetComponent<GameSystem>().tuto.SetActive(true);
                GameObject.Find("GameSystem").GetComponent<GameSystem>().isblock = true;
            }
            
               GameObject.Find("Bigodon (1)").GetComponent<Animator>().SetBool("Passe", true);
              
              GameObject.Find("Player1").GetComponent<Animator>().SetBool("isJump", true);
              GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("CabeceadaPart1", true);
        }



            // Runs for any counter value, so a third or later success just removes the prompt
            // without starting an animation.
            Destroy(this.gameObject);
        
    }  
}
