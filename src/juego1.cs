/*
 * Keeps the difficulty dropdown and EstadoJuego.estado in step. After 0.5 s the caption is set
 * from the stored estado. From then on, each frame maps EASY/NORMAL/HARD to 0/1/2 and calls
 * Guardar.
 */
using UnityEngine;
using UnityEngine.UI;

public class juego1 : MonoBehaviour {
	Dropdown desplegable; 
	bool activarupdate;
	// Use this for initialization
	void Start () {
		desplegable = GetComponent<Dropdown> ();
		// activarupdate stays false until the caption has been set, so Update cannot write an
		// earlier caption back over the stored level.
		Invoke ("selecionnivel",0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if (activarupdate) {
			if (desplegable.captionText.text == "EASY") {
				EstadoJuego.estadoJuego.estado = 0;
				EstadoJuego.estadoJuego.Guardar ();
			}
			if (desplegable.captionText.text == "NORMAL") {
				EstadoJuego.estadoJuego.estado = 1;
				EstadoJuego.estadoJuego.Guardar ();
			}
			if (desplegable.captionText.text == "HARD") {
				EstadoJuego.estadoJuego.estado = 2;
				EstadoJuego.estadoJuego.Guardar ();
			}
		}
	}
	void selecionnivel (){
		if (EstadoJuego.estadoJuego.estado == 0) {
			desplegable.captionText.text = "EASY";
		}
		if (EstadoJuego.estadoJuego.estado == 1) {
			desplegable.captionText.text = "NORMAL";
		}
		if (EstadoJuego.estadoJuego.estado == 2) {
			desplegable.captionText.text = "HARD";
		}
		activarupdate = true;
	}

}
