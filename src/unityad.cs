/*
 * Manages continue lives, kept in cVidasTotal and copied into scoreScript.foffysContinua and saved
 * after each spending or invite change. While scoreScript.terminou is set, Update shows the
 * continue or invite menu, or gives up. usouvida, vidasConvidou, maisvida and desistiu change the
 * lives and hand control back to play or to the result screen. It also initializes Unity Ads and
 * can show an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Xml.Serialization;
using UnityEngine.UI;

public class unityad : MonoBehaviour {
	
	public gerenciadorFoffy foffyManager;
	public newUiHud hudManager;
	public scoreScript scoreManager;
	public MenuManipulator menuManager;
	
	public GameObject menuConti;
	public GameObject menuConvi;
	
	public Text vidasTotal;
	public Text vidasAUsar;
	
	public int acrescentaVida;
	public int usouVida;
	public int cVidasTotal;
	public int qtdeContinua;
	
		
		void Awake()
		{
        // Start reads this again; scoreScript fills foffysContinua from saved data in its own
        // Start.
        cVidasTotal = scoreManager.foffysContinua;
        menuConti.SetActive(false);
        menuConvi.SetActive(false);
		// Initialize the Ads
        if (Advertisement.isSupported) {
            // If platform is supported, initialize ads for the current platform
           	Advertisement.allowPrecache = true;
            Advertisement.Initialize ("YOUR_GAME_ID");
        } else {
            Debug.Log("Platform not supported");
        }
    }

    // Display an interstitial
    public void mostraPropaganda() {
        if (Advertisement.isReady()) {
            Advertisement.Show(null, new ShowOptions {
                pause = true,
                resultCallback = result => {
                    Debug.Log(result.ToString());
                }
            });
        }	
		
    }
	
	void Start ()
	{
		cVidasTotal = scoreManager.foffysContinua;
	}
	
	void Update ()
	{
		bool once=false;
		
		if(scoreManager.terminou)
		{
			// After three invites, with no lives left the run is given up; with no lives and fewer
			// invites the invite menu shows; otherwise the continue menu shows.
			if(qtdeContinua >= 3 && cVidasTotal <= 0){
				if(!once){
					desistiu();
					once = true;
				}
			}else if(cVidasTotal <1){
				menuConvi.SetActive(true);
				once = false;
			}else{
				menuConti.SetActive(true);
				once = false;
			}
		}else{
			menuConti.SetActive(false);
			menuConvi.SetActive(false);
		}
		vidasTotal.text = cVidasTotal.ToString();
		// The label for lives to use is capped at 10, the most that one continue spends.
		if(cVidasTotal>10){
			vidasAUsar.text = "10";
		}else{
			vidasAUsar.text = cVidasTotal.ToString();
		}
	}
	
	public void maisvida()
	{
		acrescentaVida++;
		// Every 30th call grants one life; the count itself is not saved.
		if(acrescentaVida == 30)
		{
			cVidasTotal++;
			acrescentaVida = 0;
		}
		scoreManager.foffysContinua = cVidasTotal;
		scoreManager.salvar();
	}
	public void vidasConvidou()
	{
		cVidasTotal=cVidasTotal+10;
		menuConti.SetActive(true);
		menuConvi.SetActive(false);
		scoreManager.foffysContinua = cVidasTotal;
		scoreManager.salvar();
		qtdeContinua++;
	}
	public void maisvidaTemporario()
	{
		cVidasTotal++;
	}
	public void usouvida()
	{
		// Spends up to 10 lives. With 7 lives, conta drops by 7, contaFoffy becomes 7 and
		// foffysDestruidos drops by 7, so scoreScript must count 7 more destructions before the
		// level ends again, and the lives reach 0. With no lives the level's result screen opens.
		if(cVidasTotal>9)
		{
			foffyManager.paraTimer = false;
			foffyManager.conta = foffyManager.conta - 10;
			foffyManager.contaFoffy = 10;
			scoreManager.terminou = false;
			scoreManager.foffysDestruidos = (scoreManager.foffysDestruidos - 10);
			cVidasTotal = cVidasTotal - 10;
			scoreManager.salvar();
		}else if(cVidasTotal < 1){
			scoreManager.terminou = false;
			scoreManager.mostrandoScore =  true;
			scoreManager.salvar();
		}else{
			foffyManager.paraTimer = false;
			foffyManager.conta = foffyManager.conta - cVidasTotal;
			foffyManager.contaFoffy = cVidasTotal;
			scoreManager.terminou = false;
			scoreManager.foffysDestruidos = (scoreManager.foffysDestruidos - cVidasTotal);
			cVidasTotal = 0;
			scoreManager.salvar();
		}
		scoreManager.foffysContinua = cVidasTotal;
		scoreManager.salvar();
	}
	
	public void desistiu()
	{
		// Ends the run by opening the level's result screen and saving the remaining lives.
		scoreManager.terminou = false;
		scoreManager.mostrandoScore =  true;
		scoreManager.foffysContinua = cVidasTotal;
		scoreManager.salvar();
	}
	
}
