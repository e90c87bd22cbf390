/*
 * Drives the player ship: reads keyboard and joystick movement, fires rockets, and runs the loss
 * sequence. FixedUpdate treats any rigidbody speed above 0.01 as a hit. It then sets the shared
 * EstadoJuego.estadoJuego.vida to 0, which stops all movement, and Nave ends the run one second
 * later. While vida is 1, each held direction moves the ship and C_Sight by fixed steps inside
 * world and screen bounds. When its ray hits a meteor, lin calls manualDisparovector, which picks
 * a rocket from the shared selection and ammo counts, hands the target to the rocket's impacto and
 * pushes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controladorprinciapal : MonoBehaviour {

	public Rigidbody rocketPrefab;
	public Rigidbody rocketPrefab1;
	public Rigidbody rocketPrefab2;
	public Rigidbody rocketPrefab3;
	private Rigidbody rigido;
	private Animator animacion;
	public float angulo;
	float datosdedistanciayangulo;
	float angulox;
	float anguloy;
	float anguloz;
	public Light luz;
	public bool disparoManual; 
	public GameObject topObject;
	public GameObject ButtomObject;
	public GameObject lateral1;
	public GameObject direccion;
	ControladorDeJuegoJoystick controles;
	public GameObject IndicadorRight;
	public GameObject IndicadorLeft;
	public Camera mainCamera;
	MaquinaSonido sonido;
	score cambio;
	public GameObject lateral2;
	public GameObject ActivarGameOver;
	public Transform camaras;
	public GameObject sight;
	lin scriplin;
	private Rigidbody rocketInstance;
	private string objeto;
	float velocidad = 5;
	public Transform CamaraMetero;
	public cam3 Camaracoete;
	public GameObject C_Sight;

	// Use this for initialization
	void Awake () {
	
		rigido = GetComponent<Rigidbody> ();
		animacion = GetComponent<Animator> ();
		// The scene objects are found by exact name. GameObject.Find returns null when no active
		// object has that name, and the GetComponent call on it then throws.
		scriplin = GameObject.Find ("CanvasSight").GetComponent<lin> ();
		sonido = GameObject.Find ("MaquinaSonidos").GetComponent<MaquinaSonido> ();
		cambio = GameObject.Find ("botones").GetComponent<score> ();

	}


	// Use this for initialization
	void Start () {
		controles = GameObject.Find ("Frente_Joystick1").GetComponent<ControladorDeJuegoJoystick> ();
	}
	
	void FixedUpdate() {
		// Movement below sets transform.position directly, which leaves velocity untouched, so any
		// speed here comes from an outside push. The explosion force keeps the speed above the
		// threshold, so this block repeats on later steps until Nave destroys the ship.
		if (rigido.velocity.magnitude > 0.01f) {
			animacion.Play ("ship2");
			EstadoJuego.estadoJuego.vida = 0;
			rigido.AddExplosionForce (4f, transform.position, 4f);
			Invoke ("Nave", 1);
			}

		// Any positive timeScale counts as running and switches to 0; otherwise it switches back
		// to exactly 1.
		if (Input.GetKeyDown (KeyCode.P)) {
			if(Time.timeScale>0f){
				Time.timeScale=0;
			}
			else{
				Time.timeScale=1;
			}
		}
			// Movement only works while vida is 1; the hit paths set it to 0 for good.
			if (EstadoJuego.estadoJuego.vida == 1) {
			if (Input.GetKey (KeyCode.A) || controles.axis.x <0f) {
				sonido.Sonido ("ship1");
				// Example: at x = -4.95 the test passes and the ship moves to -5.05; the next
				// press is refused, IndicadorRight is shown and the alert plays. This keeps x
				// roughly within [-5.1, 9.6].
				if (transform.position.x > -5f) {
					IndicadorLeft.SetActive (false);
					rigido.freezeRotation = true;
					transform.position = transform.position + new Vector3(-0.1f,0f,0f);
					// Horizontally the sight moves half the ship's 0.1 step; vertically it moves
					// the full step.
					C_Sight.transform.position = C_Sight.transform.position + new Vector3(-0.05f,0f,0f);
					}else {IndicadorRight.SetActive (true);sonido.Sonido("alerta");}
				
			}
			
		
		
			if (Input.GetKey (KeyCode.D) || controles.axis.x > 0f) {
				sonido.Sonido ("ship1");
				if (transform.position.x <9.5) {
					IndicadorRight.SetActive (false);
					rigido.freezeRotation = true;
					transform.position = transform.position + new Vector3 (0.1f,0f, 0f);
					C_Sight.transform.position = C_Sight.transform.position + new Vector3(0.05f,0f,0f);
					}else {IndicadorLeft.SetActive (true);sonido.Sonido("alerta");}
				
			}
				if (Input.GetKey (KeyCode.S) || controles.axis.y <0f) {
					sonido.Sonido ("ship1");
					// The vertical bounds are compared in screen pixels. A step down is taken only
					// while the bottom marker's screen y is more than 0.3 pixels below the ship's.
					Vector3 pantallaAbajo = mainCamera.WorldToScreenPoint (ButtomObject.transform.position);
					Vector3 pantallaNave = mainCamera.WorldToScreenPoint (transform.position);
					if (pantallaAbajo.y <pantallaNave.y-0.3) {
						rigido.freezeRotation = true;
						transform.position = transform.position + new Vector3 (0f,-0.1f, 0f);
						C_Sight.transform.position = C_Sight.transform.position + new Vector3(0f,-0.1f,0f);
					}
				
					}
			if (Input.GetKey (KeyCode.W) || controles.axis.y >0f) {
				sonido.Sonido ("ship1");
				Vector3 pantallaArriba = mainCamera.WorldToScreenPoint (topObject.transform.position);
				Vector3 pantallaNave = mainCamera.WorldToScreenPoint (transform.position);
				// This mirrors the downward check: the top marker must project more than 0.3
				// pixels above the ship.
				if (pantallaArriba.y >pantallaNave.y+0.3) {
					rigido.freezeRotation = true;
					transform.position = transform.position + new Vector3 (0f,0.1f , 0f);
					C_Sight.transform.position = C_Sight.transform.position + new Vector3(0f,0.1f,0f);
				}
				
			}
		}

		}
		void Update () {
		if(scriplin.isMove){
			// lin sets isMove while the sight is being steered and clears it once its ray finds a
			// meteor.
			transform.LookAt(sight.transform.position);
		}
	}
	/// <summary>
	/// Turns B→A into a unit vector and scales each component by 57.295776 (180/π), so each lies in
	/// [-57.3, 57.3]. Example: A−B = (3,0,4) gives length 5, unit (0.6,0,0.8) and (34.38, 0,
	/// 45.84). If the points coincide, the length is 0 and the components become NaN.
	/// </summary>
	void calculosdedistanciayangulo(Vector3 puntoA, Vector3 puntoB){

		Vector3 restaresultado = new Vector3(puntoA.x -puntoB.x, puntoA.y -puntoB.y, puntoA.z -puntoB.z);

		float distancia = (restaresultado.x*restaresultado.x)+(restaresultado.y*restaresultado.y)+(restaresultado.z*restaresultado.z);

		float raizdistancia = Mathf.Sqrt(distancia);

		float vectorX =restaresultado.x/raizdistancia;
		float vectorY =restaresultado.y/raizdistancia;
		float vectorZ =restaresultado.z/raizdistancia;

		angulox = vectorX*57.295776f;
		anguloy = vectorY*57.295776f;
		anguloz = vectorZ*57.295776f;

		}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the sound call after it still runs.
	/// </summary>
	void Nave(){
			ActivarGameOver.SetActive (true);
			Destroy (gameObject);
			sonido.Sonido ("gameover");
	}
	public void manualDisparovector(Vector3 objetivo, string nombreObjetivo){
		sonido.Sonido ("shoot");
		Vector3 origen = transform.position;
		// Vector3.Angle here treats both positions as directions from the world origin. The result
		// is only stored in the public angulo and plays no part in the aim.
		angulo = Vector3.Angle (objetivo, origen); 
		calculosdedistanciayangulo (objetivo, origen);
		if(EstadoJuego.estadoJuego.camera1 == 1){
			lateral1.transform.gameObject.SetActive (true);}
		// The meteor camera is placed 1 unit below the target and 10 units behind it on z.
		CamaraMetero.transform.position = (objetivo - new Vector3(0f,1f,10f));
		luz.intensity = .5f;
		// Each armed branch requires guardar 0. Selection 0 never spends ammo. Selection 1 spends
		// Laser2. Selections 2 and 3 spend Laser3 or Laser4 and refuse a target whose name equals
		// objeto, the last target recorded by branches 1–3.
		rocketInstance = null;
		if (EstadoJuego.estadoJuego.selection == 0 && EstadoJuego.estadoJuego.guardar == 0 ) {
			rocketInstance = Instantiate (rocketPrefab, origen, Quaternion.LookRotation (objetivo));
				velocidad = 40;
			sonido.Sonido ("laser1");
			}
		else if (EstadoJuego.estadoJuego.selection == 1 && EstadoJuego.estadoJuego.Laser2 > 0 && EstadoJuego.estadoJuego.guardar == 0) {
				EstadoJuego.estadoJuego.Laser2 = EstadoJuego.estadoJuego.Laser2 -1;
				objeto = nombreObjetivo;
				rocketInstance = Instantiate (rocketPrefab1, origen, Quaternion.LookRotation (objetivo));
				velocidad = 40;
			sonido.Sonido ("laser2");
			}
		else if (EstadoJuego.estadoJuego.selection == 2 && EstadoJuego.estadoJuego.Laser3 > 0 && EstadoJuego.estadoJuego.guardar == 0 && nombreObjetivo != objeto) {
			objeto = nombreObjetivo;
			EstadoJuego.estadoJuego.Laser3 = EstadoJuego.estadoJuego.Laser3 -1;
			rocketInstance = Instantiate (rocketPrefab2, origen, Quaternion.LookRotation (objetivo));
			velocidad = 1;
			Camaracoete.busquedacamara = false;
			sonido.Sonido ("laser3");
			}
		else if (EstadoJuego.estadoJuego.selection == 3 && EstadoJuego.estadoJuego.Laser4 > 0 && EstadoJuego.estadoJuego.guardar == 0 && nombreObjetivo != objeto) {
			objeto = nombreObjetivo;
			EstadoJuego.estadoJuego.Laser4 = EstadoJuego.estadoJuego.Laser4 -1;
			rocketInstance = Instantiate (rocketPrefab3, origen, Quaternion.LookRotation (objetivo));
			velocidad = 1;
			Camaracoete.busquedacamara = false;
			sonido.Sonido ("laser4");
			}
		else if (!(EstadoJuego.estadoJuego.selection == 2 && EstadoJuego.estadoJuego.Laser3 > 0 || EstadoJuego.estadoJuego.selection == 3 && EstadoJuego.estadoJuego.Laser4 > 0)) {
			cambio.seleccionarMisil(0);
			EstadoJuego.estadoJuego.guardar = 1;
			rocketInstance = Instantiate(rocketPrefab, origen, Quaternion.LookRotation(objetivo));
			velocidad = 40;
			}
		// rocketInstance is cleared before the branches, so this block runs only for a rocket spawned
		// by this shot.
		if (rocketInstance) {
				impacto dato = rocketInstance.GetComponent<impacto> ();
				// The rocket receives the negated direction. For homing types, impacto recomputes
				// these fields toward its target while steering.
				dato.angulox = -angulox;
				dato.anguloy = -anguloy;
				dato.anguloz = -anguloz;
				dato.tipo = EstadoJuego.estadoJuego.selection;
				dato.nombre = nombreObjetivo;
				// Basic and Laser2 rockets use velocidad 40, so a component of 57.3 gives a force
				// of about 2292 on that axis. Homing rockets use 1 and rely on impacto's repeated
				// steering forces.
				rocketInstance.AddForce (velocidad*new Vector3 (angulox, anguloy, anguloz));
				rocketInstance.transform.LookAt(objetivo);
				transform.LookAt(objetivo);
			if (EstadoJuego.estadoJuego.selection == 2 || EstadoJuego.estadoJuego.selection == 3) {
					if (EstadoJuego.estadoJuego.camera2 == 1) {
						lateral2.transform.gameObject.SetActive (true);
					}
					// Setting name on the component renames the rocket's GameObject to "coete0"
					// plus the shared counter, and Camaracoete is given that name. The tag tells
					// type 2 ("laser") from type 3 ("laser1").
					dato.name = ("coete0"+EstadoJuego.estadoJuego.coete);
					Camaracoete.nombrecoete = dato.name;
				if (EstadoJuego.estadoJuego.selection == 2) {
					dato.tag = "laser";
				} else {
					dato.tag = "laser1";
				}
				}
				
			}
		}

	public void Camaralateral1(){
		// lin calls this on every frame its ray hits nothing, which also turns the light fully
		// off.
		lateral1.transform.gameObject.SetActive (false);
		luz.intensity = 0f;
		}

	public void Camaralateral2(){
		lateral2.transform.gameObject.SetActive (false);
		}

	void nombre (){
		// Clearing objeto lets the homing branches accept a target with the previous name again.
		objeto = string.Empty;
		}
	void OnTriggerStay(Collider coll){
		// This is the same hit sequence as in FixedUpdate, and it repeats every physics step while
		// a Meteoro collider overlaps the ship.
		if (coll.gameObject.tag == "Meteoro") {
			animacion.Play ("ship2");
			EstadoJuego.estadoJuego.vida = 0;
			rigido.AddExplosionForce (4f, transform.position, 4f);
			Invoke ("Nave", 1);
		}
	}
}
