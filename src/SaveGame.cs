/*
 * Keeps the player's score, coins, cafeComLeite and skin id in PlayerPrefs. Start builds an
 * in-memory holder and fills it from stored keys. Each submit method changes the holder and then
 * writes all four keys back. Loading also updates scene visuals: skin textures on Char and Char2
 * in build index 1, and the coin HUD in build index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class SaveGame : MonoBehaviour
{
    public GameSystem player;
    [SerializeField] private List<Texture> textureSkin;

    [SerializeField] private List<Texture> textureSkin2;

    private void Start()
    {
        // A fresh GameSystem is used here only as a holder for the four saved fields. Fields with
        // no stored key keep the values this instance starts with.
        player = new GameSystem();
        loadPlayerProgress();
    }

    //Salva os dados no fim da partida
    public void submitDatesPlayerAfterGame(int newGols, int newCafecomLeite, int newCoins)
    {
        // Score and coins accumulate while cafeComLeite is replaced. For example, a stored score
        // of 10 with newGols 3 becomes 13.
        player.score += newGols;
        player.coins += newCoins;
        player.cafeComLeite = newCafecomLeite;
        SavePlayerProgress();
    }

    public void submitAds(int newCoins)
    {
        // Coins are replaced, not added, so the caller must pass the new total.
        player.coins = newCoins;
        SavePlayerProgress();
    }

    public void submitDatesPlayerAfterBuy(int newCoins, int newCafecomLeite, int skin, string tagBuy)
    {
        player.coins = newCoins;

        // Only the Skin tag changes stored data beyond coins. The other listed tags and any
        // unknown tag still save the new coin total.
        switch (tagBuy)
        {
            case "Skin":
                player.idSkin = skin;
                break;

            case "SkinBola":
                break;

            case "SkinHair":
                break;

            case "Moveis":
                break;
        }

        SavePlayerProgress();
    }

    #region PlayerPrefs

    /*Metodo que me retorna para o controller pontuacao do player*/
    public int GetHighPlayerScore()
    {
        return player.score;
    }

    /*Metodo para me carregar os dados da ultima vez que foi salvo */
    private void loadPlayerProgress()
    {
        if (PlayerPrefs.HasKey("gols"))
        {
            player.score = PlayerPrefs.GetInt("gols");
        }

        if (PlayerPrefs.HasKey("CafecomLeite"))
        {
            player.cafeComLeite = PlayerPrefs.GetInt("CafecomLeite");
        }

        // Every save writes idSkin back, so it is read in every scene (0 when never saved).
        player.idSkin = PlayerPrefs.GetInt("Skin");

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            if (PlayerPrefs.HasKey("Skin"))
            {
                player.idSkin = PlayerPrefs.GetInt("Skin");

                // idSkin must be a valid index into both texture lists, since the same id selects
                // the texture for both Char and Char2.
                GameObject.Find("Char").GetComponent<Renderer>().material.mainTexture = textureSkin[player.idSkin];
                GameObject.Find("Char2").GetComponent<Renderer>().material.mainTexture = textureSkin2[player.idSkin];
            }
        }


        if (PlayerPrefs.HasKey("Coins"))
        {
            player.coins = PlayerPrefs.GetInt("Coins");
            // The HUD is only refreshed when a Coins key exists, so on a first run it keeps its
            // scene text.
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                GameObject.Find("CoinsHud").GetComponent<TextMeshProUGUI>().text = player.coins + "";
            }
        }
    }

    /// <summary>
    /// All four keys are always written together, which is why every later load finds each of them.
    /// </summary>
    private void SavePlayerProgress()
    {
        PlayerPrefs.SetInt("gols", player.score);
        PlayerPrefs.SetInt("CafecomLeite", player.cafeComLeite);
        PlayerPrefs.SetInt("Coins", player.coins);
        PlayerPrefs.SetInt("Skin", player.idSkin);

    }

    #endregion
}
