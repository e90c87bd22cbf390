/*
 * Runs a spawned rocket. controladorprinciapal fills tipo, nombre and the angle fields right after
 * Instantiate, before Start runs. For tipo 2 or 3, Start finds the target by name, and verificar
 * then adds a steering force every 0.025 s while the target lies ahead on z. The rocket is removed
 * beyond ±150 on any axis or soon after touching a meteor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class impacto : MonoBehaviour {
	public float angulox;
	public float anguloy;
	public float anguloz;
	public int tipo;
	public string nombre;
	public int contarmisil;
	public GameObject objetoExplosion;
	private Transform seguir;
	public cam3 camara;


	Rigidbody rigido;
	MaquinaSonido sonido;

	// Use this for initialization
	void Start () {
		sonido = GameObject.Find ("MaquinaSonidos").GetComponent<MaquinaSonido> ();
		rigido = GetComponent<Rigidbody> ();
		direccion ();
		// Homing needs the target Transform; if the target is already gone the rocket flies
		// straight. verificar reads camara, so camara is found first.
		if ((tipo == 2 || tipo == 3) && seguir != null ) {
			camara = GameObject.Find ("Camaracoete").GetComponent<cam3> ();
			verificar ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x < -150 || transform.position.x > 150 || 
		transform.position.y < -150  || transform.position.y > 150 || 
		 transform.position.z < -150 || transform.position.z > 150)  {
			Destroy (gameObject);
		}
		// Homing rockets with no target and a nonzero z rotation get a 3 s destroy, with the
		// explosion object shown after 1.2 s.
		if (transform.eulerAngles.z != 0f && (tipo == 2 || tipo == 3)&& seguir == null ) {
			Destroy (gameObject, 3f);
			Invoke ("misil1y2", 1.2f);
		}
	}
	void OnTriggerEnter(Collider coll) {
			if (coll.gameObject.tag == "Meteoro") {
				// Homing rockets linger for 1 s to show their explosion; other types vanish after
				// 0.01 s.
				if (tipo == 2 || tipo == 3) {
						Destroy (gameObject, 1f);
					objetoExplosion.SetActive (true);
					sonido.Sonido ("explocion");
				} else {
					Destroy (gameObject, 0.01f);
				}
				rigido.AddExplosionForce (4f, transform.position, 2f);
			}
		}
	void calculosdedistanciayangulo(Vector3 puntoA, Vector3 puntoB){

		Vector3 restaresultado = new Vector3(puntoA.x -puntoB.x, puntoA.y -puntoB.y, puntoA.z -puntoB.z);

		float distancia = (restaresultado.x*restaresultado.x)+(restaresultado.y*restaresultado.y)+(restaresultado.z*restaresultado.z);

		float raizdistancia = Mathf.Sqrt(distancia);

		float vectorX =restaresultado.x/raizdistancia;
		float vectorY =restaresultado.y/raizdistancia;
		float vectorZ =restaresultado.z/raizdistancia;

		// Unlike the ship's version, this keeps the plain unit vector, so the steering force
		// equals the multiplier in verificar.
		angulox = vectorX;
		anguloy = vectorY;
		anguloz = vectorZ;
	}
	void direccion() {
		if (tipo == 2 || tipo == 3) {
		// Find returns null when no object has that name; seguir then stays null.
		GameObject objetivo = GameObject.Find (nombre);
		if (objetivo != null) {
			seguir = objetivo.GetComponent<Transform> ();
		}
		}
	}
	void verificar (){
		if (seguir) {
			// Steering stops once the rocket passes the target on z, and the rocket camera's
			// datocoete is then cleared. Beyond z = 5 the push is 15 per call, otherwise 5.
			if (seguir.position.z > transform.position.z) {
				calculosdedistanciayangulo (seguir.position, transform.position);
				if (transform.position.z > 5f) {
					rigido.AddForce (15 * new Vector3 (angulox, anguloy, anguloz));
				} else {
					rigido.AddForce (5 * new Vector3 (angulox, anguloy, anguloz));
				}
				Invoke ("verificar", 0.025f);
			}else if (camara.datocoete != null){camara.datocoete = null;}
		}

	}
	void misil1y2 (){
		objetoExplosion.SetActive (true);
	}

}
