/*
 * Player-side hooks for a round of play. passe forwards a pass to the ball object named Bola.
 * stopComemorationPlayer2 ends a goal celebration: it clears the goal and header flags on both
 * players' animators, tells GameSystem a ball is being spawned, creates a fresh ball at LocalSpawn
 * and triggers an Effects feedback.
 */
using UnityEngine;

public class Jogadores : MonoBehaviour
{
    [SerializeField] private GameObject ballprefab;

    [SerializeField] private GameObject player1;

    [SerializeField] private GameObject effects;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector value with the scene object named System, whose Effects component
        // is used when a new ball spawns.
        effects = GameObject.Find("System");
    }

    public void passe()
    {
        

        // Only an object named exactly Bigodon passes red; every other name takes the blue pass.
        if (this.gameObject.name == "Bigodon")
        {
            GameObject.Find("Bola").GetComponent<Ball>().passeRed();
        }
        else
        {
            GameObject.Find("Bola").GetComponent<Ball>().passeBlue();
        }
    }

    

    public void stopComemorationPlayer2()
    {
        this.GetComponent<Animator>().SetBool("isGol", false);

        stopComemorationPlayer1();

        GameObject.Find("GameSystem").GetComponent<GameSystem>().spawnBall = true;
        
        // The clone is renamed to Bola because Unity would otherwise add a (Clone) suffix, and
        // passe finds the ball by that exact name.
        Instantiate(ballprefab, GameObject.Find("LocalSpawn").transform.position, GameObject.Find("LocalSpawn").transform.rotation).name = "Bola";
        effects.GetComponent<Effects>().feedback(0);
    }

    private void stopComemorationPlayer1()
    {
        player1.GetComponent<Animator>().SetBool("passe", false);

        player1.GetComponent<Animator>().SetBool("isGol", false);

        player1.GetComponent<Animator>().SetBool("CabeceadaPart1", false);

        player1.GetComponent<Animator>().SetBool("CabeceadaPart2", false);
    }
}
