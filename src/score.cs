/*
 * Shows score, level and laser ammo counts and lets the player pick one of four lasers. It
 * communicates through the shared EstadoJuego.estadoJuego state: any code that sets guardar to 1
 * makes the next Update redraw the labels, raise the high score, play a sound and call Guardar,
 * then clear the flag. Selection writes an index from 0 to 3 into selection and highlights the
 * matching button.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
  public Text Score;
  public Text level;
  public Text Laser1;
  public Text Laser2;
  public Text Laser3;
  public Text Laser4;

  public Button boton1;
  public Button boton2;
  public Button boton3;
  public Button boton4;
  MaquinaSonido sonido;


  void Start()
  {
    sonido = GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
    // Setting guardar here forces the first Update to draw the labels; selection starts on laser
    // 0, which matches the highlighted boton1.
    EstadoJuego.estadoJuego.guardar = 1;
    EstadoJuego.estadoJuego.selection = 0;
    boton1.image.color = new Color32(34, 92, 198, 255);
    boton2.image.color = new Color32(33, 88, 190, 100);
    boton3.image.color = new Color32(33, 88, 190, 100);
    boton4.image.color = new Color32(33, 88, 190, 100);
  }

  void Update()
  {
    // The refresh is one-shot: it clears guardar at its end, so it reruns only when guardar is set
    // to 1 again or Laser1's text reads "0".
    if (EstadoJuego.estadoJuego.guardar == 1 || Laser1.text == "0")
    {
      sonido.Sonido("sonido01");
      // Keeps the high score as a running maximum, for example a score of 120 over a maximum of
      // 100 raises it to 120, while equal scores leave it unchanged.
      if (EstadoJuego.estadoJuego.punuacion > EstadoJuego.estadoJuego.puntuacionMaxima)
      {
        EstadoJuego.estadoJuego.puntuacionMaxima = EstadoJuego.estadoJuego.punuacion;
      }

      Score.text = "SCORE: " + (EstadoJuego.estadoJuego.punuacion).ToString();
      level.text = "LEVEL: " + EstadoJuego.estadoJuego.Level.ToString();
      // Laser 1 has no count shown, so its label is cleared instead.
      Laser1.text = string.Empty;
      Laser2.text = EstadoJuego.estadoJuego.Laser2.ToString();
      Laser3.text = EstadoJuego.estadoJuego.Laser3.ToString();
      Laser4.text = EstadoJuego.estadoJuego.Laser4.ToString();
      // Clearing the flag stops this refresh, its sound and the save from repeating every frame.
      EstadoJuego.estadoJuego.guardar = 0;
      EstadoJuego.estadoJuego.Guardar();
    }
  }

  /// <summary>
  /// Called with 0 to 3; indices 1 to 3 switch only while that laser's ammo is above zero. Example:
  /// seleccion 2 with Laser3 at 0 falls to the last branch, which keeps the previous selection and
  /// colors and only focuses boton1.
  /// </summary>
  public void seleccionarMisil(int seleccion)
  {
    sonido.Sonido("seleccionar");
    if (seleccion == 0)
    {
      EstadoJuego.estadoJuego.selection = 0;
      boton1.Select();
      // The chosen button gets the opaque, brighter blue; the other three get a translucent blue
      // with alpha 100.
      boton1.image.color = new Color32(34, 92, 198, 255);
      boton2.image.color = new Color32(33, 88, 190, 100);
      boton3.image.color = new Color32(33, 88, 190, 100);
      boton4.image.color = new Color32(33, 88, 190, 100);
    }
    else if (seleccion == 1 && EstadoJuego.estadoJuego.Laser2 > 0)
    {
      EstadoJuego.estadoJuego.selection = 1;
      boton2.Select();
      boton1.image.color = new Color32(33, 88, 190, 100);
      boton2.image.color = new Color32(34, 92, 198, 255);
      boton3.image.color = new Color32(33, 88, 190, 100);
      boton4.image.color = new Color32(33, 88, 190, 100);
    }
    else if (seleccion == 2 && EstadoJuego.estadoJuego.Laser3 > 0)
    {
      EstadoJuego.estadoJuego.selection = 2;
      boton3.Select();
      boton1.image.color = new Color32(33, 88, 190, 100);
      boton2.image.color = new Color32(33, 88, 190, 100);
      boton3.image.color = new Color32(34, 92, 198, 255);
      boton4.image.color = new Color32(33, 88, 190, 100);
    }
    else if (seleccion == 3 && EstadoJuego.estadoJuego.Laser4 > 0)
    {
      EstadoJuego.estadoJuego.selection = 3;
      boton4.Select();
      boton1.image.color = new Color32(33, 88, 190, 100);
      boton2.image.color = new Color32(33, 88, 190, 100);
      boton3.image.color = new Color32(33, 88, 190, 100);
      boton4.image.color = new Color32(34, 92, 198, 255);
    }
    else
    {
      boton1.Select();
    }
  }

}
