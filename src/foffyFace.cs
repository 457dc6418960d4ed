using UnityEngine;

/// <summary>
/// The Facebook buttons: sign in, post, and invite friends for 10 lives.
/// </summary>
public class foffyFace : MonoBehaviour {

	public unityad anuncio;

	public void logarFace () {
		FB.Login("publish_actions");
	}

	public void postar () {
		FB.Feed("Foffys");
	}

	public void convidarFace () {
		FB.AppRequest("Venha estourar foffys comigo!", resultado => {
			if(resultado.Error == null){
				anuncio.vidasConvidou();
			}
		});
	}
}
