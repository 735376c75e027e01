/*
 * Runs a match and holds the counters that Ball reads and writes. Start hides the three life
 * markers, the tutorial and the game over panel, spawns the first ball at LocalSpawn and starts a
 * repeating power-up timer. spawnButton places a quick-time button at a random configured point
 * under the gameplay panel's first child. salveGame passes score, cafeComLeite and coins to
 * SaveGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameSystem : MonoBehaviour
{
    [SerializeField]
    private GameObject buttom;
    [SerializeField]
    private GameObject ball;
    [SerializeField]
    private Transform panelGameplay;
    [SerializeField]
    private Transform[] positionButtom;

    [SerializeField]
    private float time;

    public GameObject[] lifeUi;

    public int life;
    public int score;
    public int cafeComLeite;
    public int coins;
    public int gonsInGame;
    public int idSkin;
   
    public bool isblock;
    public bool spawnBall;
    public int chutaso;
    [SerializeField]
    private GameObject ballprefab;

    [SerializeField]
    private float timerEventPowerUp;
    public GameObject gameOver;
    public GameObject tuto;
    // Start is called before the first frame update
    void Start()
    {
        
        
        // lifeUi needs at least three slots; the markers start hidden and Ball.Gameover reveals
        // them one by one.
        lifeUi[0] = GameObject.Find("Vida1");
        lifeUi[1] = GameObject.Find("Vida2");
        lifeUi[2] = GameObject.Find("Vida3");
        lifeUi[0].SetActive(false);
        lifeUi[1].SetActive(false);
        lifeUi[2].SetActive(false);
        spawnBall = true;
        
        tuto.SetActive(false);
        GameObject newClone = Instantiate(ballprefab,GameObject.Find("LocalSpawn").transform.position,GameObject.Find("LocalSpawn").transform.rotation);
        newClone.name = "Bola";
        
        
        
        gameOver.SetActive(false);
           
        StartCoroutine("ActiveEvent");
    }
    public void spawnButton()
    {
        // The integer Random.Range excludes its maximum, so the index falls in 0..Length-1; an
        // empty array yields 0, and the lookup below then throws.
        int indexButtom = Random.Range(0, positionButtom.Length);
        GameObject newClone = Instantiate(buttom,buttom.transform.position,buttom.transform.rotation );
        newClone.transform.SetParent(panelGameplay.GetChild(0).transform);
        newClone.transform.position = positionButtom[indexButtom].position;
            
        
    }
    public void salveGame()
   {
        this.gameObject.GetComponent<SaveGame>().submitDatesPlayerAfterGame(score,cafeComLeite,coins);
   }
   /// <summary>
   /// The coroutine starts a fresh copy of itself after each wait instead of looping; the scaled
   /// wait pauses while timeScale is 0.
   /// </summary>
   IEnumerator ActiveEvent()
   {
       yield return new WaitForSeconds(timerEventPowerUp);
       this.gameObject.GetComponent<PowerUp>().eventPowerUp();
       StartCoroutine("ActiveEvent");
   }
}
