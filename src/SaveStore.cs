/*
 * Persists each store product's price and ad count in PlayerPrefs, under keys built from the
 * product GameObject's name ("Price " + name and "Ads " + name). Start restores any saved values
 * and shows them on the product's ButtonBuy labels. submitEstoque updates the matching products
 * and then rewrites the keys for the whole list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveStore : MonoBehaviour
{
    [SerializeField] private List<GameObject> produtos;

    // Start is called before the first frame update
    void Start()
    {
        loadStore();
    }

    public void submitEstoque(int newPrice, int newAds, string name)
    {

        // Every product whose name matches is updated, duplicates included. If no name matches,
        // nothing changes but all products are still saved.
        for (int i = 0; i <= produtos.Count - 1; i++)
        {
            if (produtos[i].name == name)
            {
                produtos[i].GetComponent<ButtonBuy>().price = newPrice;
                produtos[i].GetComponent<ButtonBuy>().numberAds = newAds;
            }
        }

        SaveEstoque();
    }

    private void SaveEstoque()
    {
        // Price and Ads are always written as a pair, so loadStore only checks for the Price key
        // before reading both.
        for (int i = 0; i <= produtos.Count - 1; i++)
        {
            PlayerPrefs.SetInt("Price " + produtos[i].name, produtos[i].GetComponent<ButtonBuy>().price);
            PlayerPrefs.SetInt("Ads " + produtos[i].name, produtos[i].GetComponent<ButtonBuy>().numberAds);

        }
    }

    private void loadStore()
    {
        for (int i = 0; i <= produtos.Count - 1; i++)
        {
            // A product with no saved price keeps its inspector values and label text.
            if (PlayerPrefs.HasKey("Price " + produtos[i].name))
            {
                print("test");
                produtos[i].GetComponent<ButtonBuy>().price = PlayerPrefs.GetInt("Price " + produtos[i].name);
                produtos[i].GetComponent<ButtonBuy>().numberAds = PlayerPrefs.GetInt("Ads " + produtos[i].name);

                produtos[i].GetComponent<ButtonBuy>().coinUI.text = produtos[i].GetComponent<ButtonBuy>().price + "";
                produtos[i].GetComponent<ButtonBuy>().adsUI.text = produtos[i].GetComponent<ButtonBuy>().numberAds + "";
               
            }
        }
    }
}
