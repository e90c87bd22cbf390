/*
 * Binds one slider to one integer setting in the shared EstadoJuego.estadoJuego state, chosen by
 * the serialized datos field. Start copies the stored value into the slider, Update polls for a
 * change each frame, and funcionSlider writes the floored value back, calls Guardar and restyles
 * the handle through Actualiza. valorInicial holds the last value seen, so each change is handled
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectvalorSlider : MonoBehaviour
{
    public Image Background01;
    public Image Fill01;
    public Image Handle01;

    public Slider slider01;
    float valorInicial;
    [SerializeField] datoEstadoJuego datos;
    MaquinaSonido sonido;

    void Awake(){
        // Captured before Start loads the stored value; if the two differ, the first Update treats
        // it as a change and runs funcionSlider once, writing the value back and playing the slide
        // sound.
        valorInicial = slider01.value;
        // A Controlador slider deactivates its own object here, so Unity never calls its Start or
        // Update, and the controller setting is forced to 1 whenever this object awakes.
        if (datos == datoEstadoJuego.Controlador){
            transform.gameObject.SetActive(false);
            EstadoJuego.estadoJuego.controlador = 1;
        }
    }

    void Start()
    {
        sonido = GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
        switch (datos)
        {
            case datoEstadoJuego.Mute:
                slider01.value = EstadoJuego.estadoJuego.mute;
                break;
            case datoEstadoJuego.Sonido:
                slider01.value = EstadoJuego.estadoJuego.sonido;
                break;
            case datoEstadoJuego.Controlador:
                slider01.value = EstadoJuego.estadoJuego.controlador;
                break;
            case datoEstadoJuego.Camera1:
                slider01.value = EstadoJuego.estadoJuego.camera1;
                break;
            case datoEstadoJuego.Camera2:
                slider01.value = EstadoJuego.estadoJuego.camera2;
                break;
            default:
                Actualiza(slider01.value);
                break;
        }
        // Runs after the switch so the handle style matches the value just loaded.
        Actualiza(slider01.value);
    }

    void Update() {
        if (valorInicial != slider01.value) {
            valorInicial = slider01.value;
            funcionSlider(datos);
        }
    }

    enum datoEstadoJuego
    {
        Sonido,
        Mute,
        Controlador,
        Camera1,
        Camera2

    };

    void funcionSlider(datoEstadoJuego entrada) {
        sonido.Sonido("deslizar");
        switch (entrada)
        {
            case datoEstadoJuego.Sonido:
                // FloorToInt rounds down: a slider value of 0.99 stores 0 and 1.7 stores 1.
                EstadoJuego.estadoJuego.sonido = Mathf.FloorToInt(slider01.value);
                break;
            case datoEstadoJuego.Mute:
                EstadoJuego.estadoJuego.mute = Mathf.FloorToInt(slider01.value);
                break;
            case datoEstadoJuego.Controlador:
                EstadoJuego.estadoJuego.controlador = Mathf.FloorToInt(slider01.value);
                break;
            case datoEstadoJuego.Camera1:
                EstadoJuego.estadoJuego.camera1 = Mathf.FloorToInt(slider01.value);
                break;
            case datoEstadoJuego.Camera2:
                EstadoJuego.estadoJuego.camera2 = Mathf.FloorToInt(slider01.value);
                break;
            default:
                break;
        }
        // Each change is saved at once, in every frame where the value moved.
        EstadoJuego.estadoJuego.Guardar();
        Actualiza(slider01.value);
    }

    /// <summary>
    /// Only an exact value of 1 counts as on: the handle gets alpha 150, any other value alpha 50,
    /// while background and fill stay at alpha 10 in both cases.
    /// </summary>
    void Actualiza(float valor) {
        if (valor == 1f)
        {
            Handle01.color = new Color32(255, 255, 255, 150);
            Background01.color = new Color32(255, 255, 255, 10);
            Fill01.color = new Color32(255, 255, 255, 10);
        }
        else
        {
            Handle01.color = new Color32(255, 255, 255, 50);
            Background01.color = new Color32(255, 255, 255, 10);
            Fill01.color = new Color32(255, 255, 255, 10);
        }
    }
}
