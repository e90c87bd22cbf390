/*
 * Toggles pause from a button or the P key: CambioValor flips Valor, freezes or resumes time and
 * restyles the button, and Update notices the change on the next frame, plays a click and hides or
 * shows the four linked objects together.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonPause : MonoBehaviour {
    public Image ImgBoton;
    public Button BtnBoton;
    public Text TxtBoton;
    public GameObject ObjSonido;
    public GameObject ObjMusica;
    public GameObject Objcam1;
    public GameObject Objcam2;
    MaquinaSonido sonido;
    int ValorVerificacion = 0;
    int Valor = 0;

    void Start () {
        sonido = GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
    }

    // Update is called once per frame
    void Update () {
        // Valor only changes in CambioValor, and ValorVerificacion records the last value acted
        // on, so the toggle below runs once per press.
        if(Valor != ValorVerificacion) {
            sonido.Sonido("click");
            ValorVerificacion = Valor;
            if (ObjSonido.activeSelf) {
                ObjSonido.SetActive(false);
                ObjMusica.SetActive(false);
                Objcam1.SetActive(false);
                Objcam2.SetActive(false);
            } else {
                ObjSonido.SetActive(true);
                ObjMusica.SetActive(true);
                Objcam1.SetActive(true);
                Objcam2.SetActive(true);
            }
        }

        if (Input.GetKeyDown(KeyCode.P)) {
            CambioValor();
        }
    }


    public void CambioValor () {
        if(Valor == 0) {
            Valor = 1;
            // A timeScale of 0 stops scaled time but Update still runs, so P can still resume.
            Time.timeScale = 0;
            ImgBoton.color = Color.gray;
            TxtBoton.text = ">";
            
        } else {
            Valor = 0;
            Time.timeScale = 1;
            ImgBoton.color = Color.white;
            TxtBoton.text = "II";
        }
    }

}
