/*
 * Holds the game's shared state in one persistent instance reached through the static estadoJuego.
 * Awake keeps the first instance across scene loads, loads values from PlayerPrefs, then resets
 * the per-run fields. Guardar writes back only sound, mute, high score, lasers, estado,
 * controlador and cameras, so level and score are not saved by it.
 */
using UnityEngine;

public class EstadoJuego : MonoBehaviour {
    public int puntuacionMaxima, punuacion;
    public int sonido, mute;
    public int contadorPublicidas;
    public int Laser1, Laser2, Laser3, Laser4;
    public int guardar,selection,meteoro;
    public int Level; 
    public int vida,estado;
    public int coete;
    public int controlador;
    public int camera1, camera2;

    public static EstadoJuego estadoJuego;
    string rutaArchivo;
	// Use this for initialization

    void Awake() {
        
            /*CONTROLADOR SINGLETON*/
        if(estadoJuego == null)
        {
            estadoJuego = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if(estadoJuego != this)
        {
            // Destroy takes effect after this frame, so a duplicate still runs Cargar and the
            // resets below on its own fields, while the Level check reads the kept instance.
            Destroy(this.gameObject);
        }

        Cargar();
        if (EstadoJuego.estadoJuego.Level == 0)
        {
            EstadoJuego.estadoJuego.punuacion = 0;
        }
        guardar = 0;
        selection = 0;
        meteoro = 0;
        coete = 0;
        vida = 1; 
        // These overwrite loaded values: guardar, selection, meteoro, coete and vida start each
        // launch at their reset values, and controlador becomes 1 whatever Cargar read.
        controlador = 1;
    }
	void Start () 
    {
        }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void Guardar()
    {
        PlayerPrefs.SetInt("puntuacionMaxima", estadoJuego.puntuacionMaxima);
        PlayerPrefs.SetInt("sonido", estadoJuego.sonido);
        PlayerPrefs.SetInt("mute", estadoJuego.mute);
        PlayerPrefs.SetInt("Laser1",estadoJuego.Laser1);
        PlayerPrefs.SetInt("Laser2",estadoJuego.Laser2);
        PlayerPrefs.SetInt("Laser3",estadoJuego.Laser3);
        PlayerPrefs.SetInt("Laser4",estadoJuego.Laser4);
        PlayerPrefs.SetInt("estado",estadoJuego.estado);
        PlayerPrefs.SetInt("controlador",estadoJuego.controlador);
        PlayerPrefs.SetInt("camera1", estadoJuego.camera1);
        PlayerPrefs.SetInt("camera2", estadoJuego.camera2);
    }

    /// <summary>
    /// Each key has a default used when it is absent, for example 1 for Laser1 and 20 for the other
    /// lasers.
    /// </summary>
    void Cargar()
    {
        puntuacionMaxima = PlayerPrefs.GetInt("puntuacionMaxima", 0);
        sonido = PlayerPrefs.GetInt("sonido", 1);
        mute = PlayerPrefs.GetInt("mute", 1);
        Laser1 = PlayerPrefs.GetInt("Laser1", 1);
        Laser2 = PlayerPrefs.GetInt("Laser2",20);
        Laser3 = PlayerPrefs.GetInt("Laser3",20);
        Laser4 = PlayerPrefs.GetInt("Laser4",20);
        contadorPublicidas = PlayerPrefs.GetInt("contadorPublicidas", 0);
        guardar = PlayerPrefs.GetInt("guardar", 0);
        selection = PlayerPrefs.GetInt("selection", 0);
        meteoro = PlayerPrefs.GetInt("meteoro", 0);
        Level = PlayerPrefs.GetInt("Level",1);
        vida = PlayerPrefs.GetInt("vida",1);
        estado = PlayerPrefs.GetInt("estado", 0);
        coete = PlayerPrefs.GetInt("coete",0);
        controlador = PlayerPrefs.GetInt("controlador", 0);
        camera1 = PlayerPrefs.GetInt("camera1",1);
        camera2 = PlayerPrefs.GetInt("camera2",1);
    }
    public void GameOver()
    {
        estadoJuego.guardar = 0;
        estadoJuego.selection = 0;
        estadoJuego.meteoro = 0;
        estadoJuego.coete = 0;
        estadoJuego.vida = 1;
    }
}
