using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unlocks a skin by watching numberAds videos and then paying price coins.
/// </summary>
public class ButtonBuy : MonoBehaviour
{
    //PREÇO DA SKIN
    public int price;
    //QUANTIDADE DE ANUNCIOS PARA DESBLOQUEAR A SKIN
    public int numberAds;
    // ID DA SKIN
    [SerializeField]
    private int id; 
    [SerializeField]
    private int idType; // ID DO VIDEO DA SKIN
    public Text coinUI;
    public Text adsUI;
    GameObject cam;
    GameObject objAds; 
    void Start()
    {
        cam = GameObject.Find("Main Camera");
        objAds =  GameObject.Find("Canvas");
       coinUI.text = price+"";
        adsUI.text = numberAds+"";
    }

    public void buySkin()
    {
        // INT COM QUANTIDADE DE MOEDAS DO JOGADOR
        int pocket = cam.GetComponent<SaveGame>().player.coins;
        //SE NAO TER COMPRADO TODOS OS ANUNCIOS, ELES ASSISTE UM ANUNCIO
        if(numberAds > 0) 
        {
            //DIMINUI O NUMERO DE ANUNCIO EVENTO
            numberAds--;
            //ATUALIZA O TEXTO
            adsUI.text = numberAds+"";
            //CHAMA O METODO SUBMITESTOQUE PARA PODER PODER SALVAR A ALTERAÇÃO
            cam.GetComponent<SaveStore>().submitEstoque(price,numberAds,this.gameObject.name);
            //CHAMA O METODO PARA BOTAR O ANUNCIO PARA RODAR
            GameObject.Find("Canvas").GetComponent<Ads>().DisplayVideoAd(idType);
        }
        // SE NÃO TIVER MAIS ANUNCIOS MAIS VALENDO E TIVER COINS NA CARTEIRA
        if(numberAds <= 0 && price <= pocket)
        {
            // DIMINUI O VALOR DA COIN NA CARTEIRA
            pocket -= price;
            // PASSA O PREÇO PARA ZERO
            price = 0;
            // PASSA A QUANTIDADE DE ANUNCIOS PARA ZERO TAMBEM
            numberAds = 0;
            // ATUALIZA O PRECO DA SKIN
            coinUI.text = price+"";
            // CHAMA O MEODO PARA SALVAR A DADOS DO JOGADOR
            cam.GetComponent<SaveGame>().submitDatesPlayerAfterBuy(pocket,cam.GetComponent<SaveGame>().player.cafeComLeite,id,this.gameObject.tag);
            // CHAMA O METODO PARA INFORMAR PARA DESATIVAR A SKIN COMPRADA
            cam.GetComponent<SaveStore>().submitEstoque(price,numberAds,this.gameObject.name);
        }

    }

}
