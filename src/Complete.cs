using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Complete : MonoBehaviour 
{
    public Image imagenNumero1, imagenNumero2;
    public Button botonIniciar;
	public Text TextoBotonIniciar;
	string dato1, dato2;
    string valor;
	public Dictionary<string, Sprite> dictSprite = new Dictionary<string, Sprite>();

    // Use this for initialization
    void Start () 
    {
		// The continue button stays disabled until tiempo runs. Invoke counts scaled time, so the
		// wait stalls while Time.timeScale is 0.
		botonIniciar.interactable = false;
		TextoBotonIniciar.color = Color.gray;
		Nivel();
		Invoke("tiempo", 2.0f);
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	void Nivel()
	{
		// Sprites are keyed by name, and Dictionary.Add throws on a duplicate name.
		Sprite[] sprites = Resources.LoadAll<Sprite>("numeros");
		foreach(Sprite sprite in sprites)
		{
			dictSprite.Add(sprite.name, sprite);
		}
		valor = EstadoJuego.estadoJuego.Level.ToString();
		// For level n from 1 to 9 the first image uses "numeros_" plus n-1 and the second uses
		// "numeros_9". For example, level 3 gives numeros_2 and numeros_9. From level 10 on, the ones
		// and the tens digit are mapped the same way: level 12 gives numeros_1 and numeros_0.
		if (EstadoJuego.estadoJuego.Level < 10) {
			dato2 = "numeros_9";
			if (valor == "1") {
				dato1 = "numeros_0";
			} else if (valor == "2") {
				dato1 = "numeros_1";
			} else if (valor == "3") {
				dato1 = "numeros_2";
			} else if (valor == "4") {
				dato1 = "numeros_3";
			} else if (valor == "5") {
				dato1 = "numeros_4";
			} else if (valor == "6") {
				dato1 = "numeros_5";
			} else if (valor == "7") {
				dato1 = "numeros_6";
			} else if (valor == "8") {
				dato1 = "numeros_7";
			} else if (valor == "9") {
				dato1 = "numeros_8";
			} else if (valor == "0") {
				dato1 = "numeros_9";
			}
		} else {
			dato1 = "numeros_" + (EstadoJuego.estadoJuego.Level % 10 + 9) % 10;
			dato2 = "numeros_" + (EstadoJuego.estadoJuego.Level / 10 + 9) % 10;
		}

		imagenNumero1.sprite=dictSprite[dato1];
		imagenNumero2.sprite=dictSprite[dato2];
    }
	void tiempo()
	{
		botonIniciar.interactable = true;
		TextoBotonIniciar.color = Color.white;
	}
    public void botoncontinuar()
    {
        // Level only advances here, right before the Game scene reloads.
        EstadoJuego.estadoJuego.Level++;
        SceneManager.LoadScene("Game");
    }
}
