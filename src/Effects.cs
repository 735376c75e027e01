/*
 * Looks up ten scene effect objects by name in Awake and plays them by numeric id. Id 0 toggles
 * the vuvuzelas, 1 plays six confetti systems, 2 plays the poof and 3 plays the star; other ids do
 * nothing.
 */
using UnityEngine;

public class Effects : MonoBehaviour
{

    [SerializeField]
    private GameObject[] feedbackEffects;
    
    [SerializeField]
    private GameObject ballprefab;

    private void Awake() {
        // The new array replaces whatever the inspector assigned; a name that is not found leaves
        // a null entry at that index.
        feedbackEffects = new GameObject[10];
        feedbackEffects[0] = GameObject.Find("VuvuzelaRight");
        feedbackEffects[1] = GameObject.Find("VuvuzelaLeft");

        

        feedbackEffects[2] = GameObject.Find("ConfeteVerde");
        feedbackEffects[3] = GameObject.Find("ConfeteVermelho");
        feedbackEffects[4] = GameObject.Find("ConfeteAzul");
        feedbackEffects[5] = GameObject.Find("ConfeteVerde (1)");
        feedbackEffects[6] = GameObject.Find("ConfeteVermelho (1)");
        feedbackEffects[7] = GameObject.Find("ConfeteAzul (1)");
        feedbackEffects[8] = GameObject.Find("Particles_Poof");
        feedbackEffects[9] = GameObject.Find("Particles_Star");
        

    }

    public void feedback(int idFeedback)
    {
        switch (idFeedback)
        {
            case 0:
                // The right vuvuzela's state decides the result, and both are set to its opposite,
                // so two calls in a row turn the effect on and then off.
                if(!feedbackEffects[0].GetComponent<Animator>().GetBool("Gol"))
                {
                    feedbackEffects[0].GetComponent<Animator>().SetBool("Gol",true);
                    feedbackEffects[1].GetComponent<Animator>().SetBool("Gol",true);
                }
                else
                {
                    feedbackEffects[0].GetComponent<Animator>().SetBool("Gol",false);
                    feedbackEffects[1].GetComponent<Animator>().SetBool("Gol",false);
                }
                
            break;
            case 1:
            // Indices 2 through 7 inclusive are the six confetti objects.
            for (int i = 2; i <= 7; i++)
            {
                feedbackEffects[i].GetComponent<ParticleSystem>().Play(); 
            }
            break;
            case 2:
            feedbackEffects[8].GetComponent<ParticleSystem>().Play(); 
            break;
            case 3:
            feedbackEffects[9].GetComponent<ParticleSystem>().Play();
            break;
        }
    }

}
