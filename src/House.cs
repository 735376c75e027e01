/*
 * Shows and hides a store canvas, and switches between four tab panels inside it. Each of the four
 * open handlers activates its own panel and deactivates the other three, so exactly one panel is
 * left visible after any of them runs. Start hides the canvas and three of the panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class House : MonoBehaviour
{
    [SerializeField] private GameObject canvasStore;
    [SerializeField] private GameObject panelSkin;
    [SerializeField] private GameObject panelHair;
    [SerializeField] private GameObject panelFurniture;
    [SerializeField] private GameObject panelBall;


    // Start is called before the first frame update
    void Start()
    {
        // panelSkin is not set here, so it keeps whatever active state it has in the scene and
        // acts as the default tab when the canvas first opens.
        canvasStore.SetActive(false);

        panelHair.SetActive(false);

        panelFurniture.SetActive(false);

        panelBall.SetActive(false);
    }

    public void openCanvasStore()
    {
        canvasStore.SetActive(true);

    }

    public void closedCanvasStore()
    {
        canvasStore.SetActive(false);
    }

    public void openSkin()
    {
        panelSkin.SetActive(true);

        panelHair.SetActive(false);

        panelFurniture.SetActive(false);

        panelBall.SetActive(false);

    }

    public void openHair()
    {
        panelSkin.SetActive(false);

        panelHair.SetActive(true);

        panelFurniture.SetActive(false);

        panelBall.SetActive(false);

    }

    /// <summary>
    /// Despite the name, this is the handler that activates panelFurniture.
    /// </summary>
    public void openMobilia()
    {
        panelSkin.SetActive(false);

        panelHair.SetActive(false);

        panelFurniture.SetActive(true);

        panelBall.SetActive(false);

    }

    public void openBall()
    {
        panelSkin.SetActive(false);

        panelHair.SetActive(false);

        panelFurniture.SetActive(false);

        panelBall.SetActive(true);

    }
}
