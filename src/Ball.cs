/*
 * Drives one ball from spawn until it is saved or scored. On spawn it holds the body kinematic
 * with Touch off, clears character animator flags, resets GameSystem.chutaso and schedules a
 * quick-time button. A hit on a "Defensor" costs a life and respawns a ball at LocalSpawn. A hit
 * on the "Goleira" counts a goal, plays celebration effects and clears spawnBall without
 * respawning. Every life loss goes through Gameover, which marks lives on the HUD and, at zero,
 * pays coins, saves, shows the game over panel and pauses time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using FMODUnity;

public class Ball : MonoBehaviour
{
    [SerializeField]
    private GameObject ballprefab;
    [SerializeField]
    GameObject effects;
    GameObject gameSystem;
    Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        // Every later GameSystem access goes through GetComponent on this object.
        gameSystem = GameObject.Find("GameSystem");
        resetAnimation();
        GetComponent<Animator>().enabled = true;
        rb = GetComponent<Rigidbody>();
        // The Animator moves the ball while Touch is off; desativa hands control over to Touch.
        GetComponent<Touch>().enabled = false;
        rb.isKinematic = true;
        effects =GameObject.Find("System");
        gameSystem.GetComponent<GameSystem>().chutaso = 0;
        StartCoroutine("spawnQuickTimeEvent");
    }
    IEnumerator spawnQuickTimeEvent()
    {
        // The button appears 1.5 seconds after spawn; if the ball is destroyed first, the
        // coroutine stops with it.
        yield return new WaitForSeconds(1.5f);
        gameSystem.GetComponent<GameSystem>().spawnButton();
    }
    private void OnCollisionEnter(Collision collision) {
        if(collision.gameObject.tag == "Defensor")
        {
            // The life is decremented before Gameover so that it sees the new count; for example,
            // 3 becomes 2, which shows lifeUi[0].
            gameSystem.GetComponent<GameSystem>().life--;
            RuntimeManager.PlayOneShot("event:/Sfx/defesa",transform.position);
            Gameover();
            // The replacement is renamed "Bola" to drop the "(Clone)" suffix that Instantiate
            // adds.
            GameObject newClone = Instantiate(ballprefab,GameObject.Find("LocalSpawn").transform.position,GameObject.Find("LocalSpawn").transform.rotation);
            newClone.name = "Bola";
            gameSystem.GetComponent<GameSystem>().chutaso = 0;
            // The poof object is moved to the ball first, because feedback(2) plays that same
            // object, Effects index 8.
            GameObject.Find("Particles_Poof").GetComponent<Transform>().position = this.transform.position;
            effects.GetComponent<Effects>().feedback(2);
            resetAnimation();
            Destroy(this.gameObject);
      
        }

        if(collision.gameObject.tag == "Goleira")
        {
            // On a goal no ball is spawned here; instead spawnBall is set to false.
            gameSystem.GetComponent<GameSystem>().gonsInGame++;
            GameObject.Find("Score (TMP)").GetComponent<TextMeshProUGUI>().text = gameSystem.GetComponent<GameSystem>().gonsInGame+"";
            RuntimeManager.PlayOneShot("event:/Sfx/vitória",transform.position);
            // feedback(0) toggles the vuvuzelas, and feedback(3) plays the star particles that
            // were just moved to the ball.
            effects.GetComponent<Effects>().feedback(0);
            GameObject.Find("Particles_Star").GetComponent<Transform>().position = this.transform.position;
            effects.GetComponent<Effects>().feedback(3);
            GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("isGol",true);
            GameObject.Find("Bigodon (1)").GetComponent<Animator>().SetBool("isGol",true);
            gameSystem.GetComponent<GameSystem>().chutaso = 0;
            gameSystem.GetComponent<GameSystem>().spawnBall = false;
            Destroy(this.gameObject);
            
        }
    }

    /// <summary>
    /// This costs a life and respawns the ball like a defender hit, but it plays no sound or
    /// particles and does not reset the animations.
    /// </summary>
    public void dethBall()
    {
        // spawn e destroy bola
        GameObject newClone = Instantiate(ballprefab,GameObject.Find("LocalSpawn").transform.position,GameObject.Find("LocalSpawn").transform.rotation);
        //descontar uma vida
        gameSystem.GetComponent<GameSystem>().life--;
        gameSystem.GetComponent<GameSystem>().chutaso = 0;
        newClone.name = "Bola";
        Gameover();
        Destroy(this.gameObject);
        
        

        
    }
    public void desativa()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<Touch>().enabled = true;
    }

    
   void Gameover()
   {
       // Each life count shows one marker: 2 shows lifeUi[0], 1 shows lifeUi[1] and 0 shows
       // lifeUi[2]; any other value shows none.
       switch (gameSystem.GetComponent<GameSystem>().life)
       {
           case 2:
               gameSystem.GetComponent<GameSystem>().lifeUi[0].SetActive(true);
           break;
           case 1:
                gameSystem.GetComponent<GameSystem>().lifeUi[1].SetActive(true);
           break;
           case 0:
                gameSystem.GetComponent<GameSystem>().lifeUi[2].SetActive(true);
           break;
       }

       if (gameSystem.GetComponent<GameSystem>().life <= 0)
        {
            StopAllCoroutines();
            RuntimeManager.PlayOneShot("event:/Sfx/derrota",transform.position);
            // This run's goals are added to score.
            gameSystem.GetComponent<GameSystem>().score += gameSystem.GetComponent<GameSystem>().gonsInGame; 
            // Coins are assigned rather than added: 0 goals pay 0, 8 pay 80, 20 pay 1320 (20×66),
            // 40 pay 6800 (40×170) and 61 pay 12200 (61×200).
            if (gameSystem.GetComponent<GameSystem>().gonsInGame <= 10)
            {
                gameSystem.GetComponent<GameSystem>().coins = gameSystem.GetComponent<GameSystem>().gonsInGame * 10;
            }
            else if ( gameSystem.GetComponent<GameSystem>().gonsInGame >= 11 && gameSystem.GetComponent<GameSystem>().gonsInGame <= 34 )
            {
                gameSystem.GetComponent<GameSystem>().coins = gameSystem.GetComponent<GameSystem>().gonsInGame * 66;
            } 
            else if( gameSystem.GetComponent<GameSystem>().gonsInGame >= 35 && gameSystem.GetComponent<GameSystem>().gonsInGame <= 60)
            {
                gameSystem.GetComponent<GameSystem>().coins = gameSystem.GetComponent<GameSystem>().gonsInGame * 170;
            }
            else if( gameSystem.GetComponent<GameSystem>().gonsInGame >= 61)
            {
                gameSystem.GetComponent<GameSystem>().coins = gameSystem.GetComponent<GameSystem>().gonsInGame * 200;
            }
            
            

            


            // The game is saved before the pause; timeScale 0 also freezes WaitForSeconds timers
            // such as GameSystem's power-up loop.
            gameSystem.GetComponent<GameSystem>().salveGame();
            gameSystem.GetComponent<GameSystem>().gameOver.SetActive(true);
            Time.timeScale = 0f;
        }
   }
   public void passeRed()
   {
       GetComponent<Animator>().SetBool("Red",true);
       RuntimeManager.PlayOneShot("event:/Sfx/passe_de_bola",transform.position);
   }
   /// <summary>
   /// Red is cleared before Blue is set; passeRed does not touch Blue.
   /// </summary>
   public void passeBlue()
   {
       GetComponent<Animator>().SetBool("Red",false);
       GetComponent<Animator>().SetBool("Blue",true);
       RuntimeManager.PlayOneShot("event:/Sfx/passe_de_bola",transform.position);
   }

   void resetAnimation()
   {
        GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("passe",false);
        GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("CabeceadaPart1",false);
        GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("CabeceadaPart2",false);
        GameObject.Find("Bigodon").GetComponent<Animator>().SetBool("isGol",false);
        GameObject.Find("Bigodon (1)").GetComponent<Animator>().SetBool("Passe",false);
        GameObject.Find("Bigodon (1)").GetComponent<Animator>().SetBool("isGol",false);
        GameObject.Find("Player1").GetComponent<Animator>().SetBool("isJump",false);
   }
   /// <summary>
   /// This spawns a button at once, without the 1.5-second delay used on spawn.
   /// </summary>
   public void spawnQuickTimeButton()
   {
        gameSystem.GetComponent<GameSystem>().spawnButton();
   }
}
