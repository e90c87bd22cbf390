/*
 * Steers the crosshair and triggers shots. Arrow keys or the second joystick place this object
 * next to posInicio, within ±100 pixels of posFin's screen position, and set isMove so the ship
 * turns toward the sight. Each frame a ray from the sight's screen point looks for a Meteoro. A
 * hit calls manualDisparovector at most once per 0.1 s, and a miss dims the sight and calls
 * Camaralateral1.
 */
using UnityEngine;
using UnityEngine.UI;

public class lin : MonoBehaviour {
	public Camera mainCam;
	public GameObject posInicio;
	public GameObject posFin;
	RaycastHit hit ;
	Ray ray;
	public bool isMove;
	Vector3 ubicacion;
	controladorprinciapal activardisparo;
	ControladorDeJuegoJoystick controles;
	MaquinaSonido sonido;
	float Tiempo = 1.0f;
	public Image sight;

	// Use this for initialization
	void Start () {
		sonido = GameObject.Find ("MaquinaSonidos").GetComponent<MaquinaSonido> ();
		controles = GameObject.Find ("Frente_Joystick2").GetComponent<ControladorDeJuegoJoystick> ();
		activardisparo= GameObject.Find("ship").GetComponent<controladorprinciapal> ();
	}
	
	// Update is called once per frame
	void Update () {


		if (posFin) {
			ubicacion = mainCam.WorldToScreenPoint (posFin.transform.position);
			Vector3 posicionMira = mainCam.WorldToScreenPoint (transform.position);
			if ((Input.GetKey (KeyCode.LeftArrow) ||controles.axis.x <0 )&& posicionMira.x > ubicacion.x-100) {
				isMove = true;
				// The position is rebuilt from posInicio each frame, not added to the current
				// position. At 60 fps the sight therefore sits about 0.017 units from posInicio.
				transform.position = posInicio.transform.position + Vector3.left * Time.deltaTime;
				sonido.Sonido ("detect");
			}
			if ((Input.GetKey (KeyCode.RightArrow) || controles.axis.x >0) && posicionMira.x < ubicacion.x+100) {
				isMove = true;
				transform.position = posInicio.transform.position + Vector3.right * Time.deltaTime;
				sonido.Sonido ("detect");
			}
			if ((Input.GetKey (KeyCode.UpArrow) || controles.axis.y >0) && posicionMira.y < ubicacion.y+100) {
				isMove = true;
				transform.position = posInicio.transform.position + Vector3.up * Time.deltaTime;
				sonido.Sonido ("detect");
			}
			if ((Input.GetKey (KeyCode.DownArrow)|| controles.axis.y <0) && posicionMira.y > ubicacion.y-100) {
				isMove = true;
				transform.position = posInicio.transform.position + Vector3.down * Time.deltaTime;
				sonido.Sonido ("detect");
			}
						// The ray is cast from Camera.main, not from mainCam, using the sight's
						// screen point.
						ray = Camera.main.ScreenPointToRay (posicionMira);
						if (Physics.Raycast (ray, out hit,200f) && hit.collider.tag == "Meteoro") {
						isMove = false;
						// Tiempo 1 means ready. It drops to 0 on a shot, and disparo restores it
						// after 0.1 s of scaled time.
						if (Tiempo == 1) {
							Tiempo = 0f;
							activardisparo.manualDisparovector (hit.transform.position,hit.transform.name);
							sight.color = Color.white;
							Invoke ("disparo",0.1f);
						}
						}
			// A second, independent raycast decides the miss case. Hitting a non-meteor collider
			// leaves the sight's colour unchanged.
			if (!Physics.Raycast(ray,out hit,200f)) {
				sight.color = new Color (1f,1f,1f,.39f);
				activardisparo.Camaralateral1 ();
				}
					
		}
	}
	public void disparo (){
		Tiempo = 1.0f;
		}
}
