using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Game-over screen; its buttons stay dimmed and disabled for 4 seconds so a stray tap cannot skip
/// it.
/// </summary>
public class gameover : MonoBehaviour {
	public bool activo;
	public Text text;
	public Button boton1;
	public Text text2;
	public Button boton2;
	// Use this for initialization
	void Start () {
		Invoke ("temporizador", 4);
		text.color = new Color (1f, 1f, 1f, .1f); 
		boton1.interactable = false;
		text2.color = new Color (1f, 1f, 1f, .1f);
		boton2.interactable = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void temporizador (){
		activo = true;
		text.color = Color.white;
		boton1.interactable = true;
		text2.color = Color.white;
		boton2.interactable = true;
	}
	/// <summary>
	/// Both buttons start a new run through GameOver and load scene 2; only the Level value given to
	/// it differs.
	/// </summary>
	public void cargarescena(){
		boton1.interactable = false;
		EstadoJuego.estadoJuego.GameOver ();
		EstadoJuego.estadoJuego.Level = 2;
		SceneManager.LoadScene (2);
	}
	public void cargarescena1(){
		boton1.interactable = false;
		EstadoJuego.estadoJuego.GameOver ();
		EstadoJuego.estadoJuego.Level = 0;
		SceneManager.LoadScene (2);
	}

}
