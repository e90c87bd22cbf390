/*
 * Tracks a health value and shows it as a bar that narrows on each meteor hit. Each trigger from
 * an object tagged Meteoro while vida is above zero costs 20 of 100 health, plays impact effects,
 * brightens and greens the light and shrinks the frente bar; at zero or below it shows the game
 * over object and records vida 0 in shared state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tierrascrip : MonoBehaviour
{

  public GameObject fondo;
  public GameObject frente;
  float tamañodesminucion;
  public Light intensidad;
  public GameObject impactos;
  public ParticleSystem impacto;
  MaquinaSonido sonido;
  public GameObject ActivarGameOver;

  public float vida = 100f;
  // Use this for initialization
  void Start()
  {
    sonido = GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
    // Each hit removes a fifth of the starting width, so five hits of 20 from vida 100 empty the
    // bar together with the health.
    tamañodesminucion = frente.transform.localScale.x * .2f;
    impacto.Stop();
  }

  // Update is called once per frame
  void Update()
  {

  }

  private void OnTriggerEnter(Collider coll)
  {
    if (coll.tag == "Meteoro" && vida > 0)
    {
      impacto.Play();
      impactos.SetActive(true);
      // The impactos object is hidden again one second later by animacionparticulasimpacto.
      Invoke("animacionparticulasimpacto", 1f);
      vida -= 20;
      intensidad.intensity += .05f;
      intensidad.color = Color.green;
      frente.transform.localScale = new Vector3(frente.transform.localScale.x - tamañodesminucion,
                                                      frente.transform.localScale.y,
                                                      frente.transform.localScale.z);
      //cambiar de posicion
      float valorseparacion = (fondo.transform.localScale.x - frente.transform.localScale.x) / 2;
      // Moves the bar's centre left by half the width gap to fondo, keeping the left edges aligned
      // for centred pivots. Example: fondo 10 wide, frente shrunk from 10 to 8, gap 2, so frente
      // centres at fondo.x minus 1.
      frente.transform.position = new Vector3(fondo.transform.position.x - valorseparacion,
                                                  fondo.transform.position.y,
                                                  fondo.transform.position.z);
    }
    // Checked outside the hit branch, so any collider entering once vida is at or below zero
    // repeats the game over steps and sound.
    if (vida <= 0)
    {
      ActivarGameOver.SetActive(true);
      EstadoJuego.estadoJuego.vida = 0;
      sonido.Sonido("gameover");
      print("Game Over");
    }

  }


  void animacionparticulasimpacto() {
    impactos.SetActive(false);
  }
}
