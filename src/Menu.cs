/*
 * Button handlers that load scenes by name. Three of the four play an FMOD whistle one-shot at
 * this object's position before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FMODUnity;

public class Menu : MonoBehaviour
{
    
    public void reiniciar()
    {
        // timeScale is global and survives scene loads, so a paused game would stay frozen in the
        // reloaded scene without this reset.
        Time.timeScale = 1;
        SceneManager.LoadScene("SampleScene");
    }
    
    //Metodo para carregar a cena do game
    public void playGame()
    {
        RuntimeManager.PlayOneShot("event:/Sfx/apito", transform.position);

        SceneManager.LoadScene("SampleScene");
        
    }
    //Metodo para carregar a cena House
    

    public void goHome()
    {
        RuntimeManager.PlayOneShot("event:/Sfx/apito", transform.position);

        SceneManager.LoadScene("House");
    }


    public void goHomeinGame()
    {
        RuntimeManager.PlayOneShot("event:/Sfx/apito", transform.position);
        Time.timeScale = 1;
        SceneManager.LoadScene("House");
    }
}
