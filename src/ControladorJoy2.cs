/*
 * Shows or hides the on-screen controls based on EstadoJuego.controlador: a value of 0 moves j1,
 * j2 and slider1 1200 units below their start positions, and 1 puts them back. Start records those
 * positions once, and Update reapplies the layout whenever the shared controlador value changes.
 */
using UnityEngine;

public class ControladorJoy2 : MonoBehaviour {
    public GameObject j1, j2, slider1, boton;
    Vector3 pos1, pos2, pos3;
    int cambio;
    // Use this for initialization
    void Start () {
        pos1 = j1.gameObject.transform.position;
        pos2 = j2.gameObject.transform.position;
        pos3 = slider1.gameObject.transform.position;
        if(EstadoJuego.estadoJuego.controlador == 0)
        {
            j1.gameObject.transform.position = pos1 - new Vector3(0,1200,0);
            j2.gameObject.transform.position = pos2 - new Vector3(0, 1200, 0);
            slider1.gameObject.transform.position = pos3 - new Vector3(0, 1200, 0);
            boton.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
	// cambio starts at 0, so when controlador is 0, Start's offset is the only move, while a 1
	// calls controles on the first frame; values other than 0 and 1 move nothing.
	if (cambio != EstadoJuego.estadoJuego.controlador)
        {
            cambio = EstadoJuego.estadoJuego.controlador;
            controles();
        }
	}

    public void controles()
    {
        if (EstadoJuego.estadoJuego.controlador == 0)
        {
            j1.gameObject.transform.position = pos1 - new Vector3(0, 1200, 0);
            j2.gameObject.transform.position = pos2 - new Vector3(0, 1200, 0);
            slider1.gameObject.transform.position = pos3 - new Vector3(0, 1200, 0);
            boton.SetActive(true);
        }
        else if (EstadoJuego.estadoJuego.controlador == 1)
        {
            j1.gameObject.transform.position = pos1;
            j2.gameObject.transform.position = pos2;
            slider1.gameObject.transform.position = pos3;
            boton.SetActive(true);
        }
    }
}
