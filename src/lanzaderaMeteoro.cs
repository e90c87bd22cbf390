/*
 * Launches meteors toward tierra. Awake shifts the launcher by up to 20 units on x and y. Start
 * computes a scaled aim direction toward tierra with a random offset. iniciarsecuencias starts a
 * chain of launches spaced Tiempo apart after tiempoDeInicio. Each meteor is handed its direction,
 * target and speed through a component chosen by tipo, then pushed.
 */
using UnityEngine;

public class lanzaderaMeteoro : MonoBehaviour {
	public bool estado = true;
	public Rigidbody rocketPrefab;
	public GameObject tierra;
	private float angleRadians3;
	private float angleRadians4;
	private Vector3 posicioninicial;
	private Vector3 posicionFinal;
	public float angulox;
	public float anguloy;
	public float anguloz;
	public float velocidad; 
	public float tiempoDeInicio;
	public float Tiempo;
	public int tipo;
	public int CantidadMeteoros;
	private Animator animar;

	void Awake (){
		float xRandom = Random.Range (transform.position.x-20f, transform.position.x+20f);
		float yRandom = Random.Range (transform.position.y- 20f, transform.position.y +20f);
		transform.position = new Vector3 (xRandom, yRandom, transform.position.z);
		animar = GetComponentInChildren<Animator>();
		}

	// Use this for initialization
	void Start () {
		posicioninicial = transform.position;
		posicionFinal = tierra.transform.position;
		estado = true;

		calculosdedistanciayangulo(posicionFinal,posicioninicial);
	}

	// Update is called once per frame
	void Update () {
		// The launcher is removed only when it is outside ±150 on all three axes at once.
		if ((transform.position.x > 150 || transform.position.x < -150) &&
			(transform.position.y > 150 || transform.position.y < -150) &&
			(transform.position.z > 150 || transform.position.z < -150)) {
				print ("lanzaderaMeteoro destruida");
				Destroy (gameObject);
			}
	}

	public void iniciarsecuencias(){
		Invoke ("instanciarMeteros",tiempoDeInicio);
	}
	void instanciarMeteros(){
		// Example: with CantidadMeteoros 3, launches happen at tiempoDeInicio, +Tiempo and
		// +2·Tiempo. estado turns false after the third launch and no further Invoke is queued.
		if (CantidadMeteoros > 0) {
			crearmeteoromanual ();
			CantidadMeteoros = CantidadMeteoros - 1;
			if (CantidadMeteoros > 0) {
				Invoke ("instanciarMeteros", Tiempo);
			} else {
				estado = false;
			}
		} else {
			estado = false;
		}
	}



	public void crearmeteoromanual(){
		// The meteor is created as a child of this launcher. GetComponentInParent searches the
		// meteor itself first, then its parents.
		Rigidbody meteoro = Instantiate (rocketPrefab, transform);
		animar.Play ("lanzadera2");
		// Types 0–2 pass y and z negated to the meteor script and type 4 passes them unchanged.
		// Any other tipo only gets the force. The force below always uses the unnegated values.
		if (tipo == 0) {
			meteoroAmarillo dato = meteoro.GetComponentInParent<meteoroAmarillo> ();
			dato.angulox = angulox;
			dato.anguloy = -anguloy;
			dato.anguloz = -anguloz;
			dato.objetivo = posicionFinal;
			dato.velocidad = velocidad;
		} else if (tipo == 1) {
			meteoroPequenoMediano dato1 = meteoro.GetComponentInParent<meteoroPequenoMediano> ();
			dato1.angulox = angulox;
			dato1.anguloy = -anguloy;
			dato1.anguloz = -anguloz;
			dato1.objetivo = posicionFinal;
			dato1.velocidad = velocidad;
		} else if (tipo == 2) {
			meteoroPequenoMediano2 dato2 = meteoro.GetComponentInParent<meteoroPequenoMediano2> ();
			dato2.angulox = angulox;
			dato2.anguloy = -anguloy;
			dato2.anguloz = -anguloz;
			dato2.objetivo = posicionFinal;
			dato2.velocidad = velocidad;
		} else if (tipo == 4) {
			meteoroAmarillo dato3 = meteoro.GetComponentInParent<meteoroAmarillo> ();
			dato3.angulox = angulox;
			dato3.anguloy = anguloy;
			dato3.anguloz = anguloz;
			dato3.objetivo = posicionFinal;
			dato3.velocidad = velocidad;
		}
		meteoro.AddForce(velocidad*new Vector3(angulox, anguloy, anguloz));
		}
	void calculosdedistanciayangulo(Vector3 puntoA, Vector3 puntoB){
		// The same random offset is added to both the x and y of the start point. Example: desvio
		// 2 moves the aim as if launched from (x+2, y+2), shifting it diagonally.
		float desvio = Random.Range (-3.4f, 3.4f);
		Vector3 restaresultado = new Vector3(puntoA.x -(puntoB.x+desvio), puntoA.y -(puntoB.y+desvio), puntoA.z -puntoB.z);

		float distancia = (restaresultado.x*restaresultado.x)+(restaresultado.y*restaresultado.y)+(restaresultado.z*restaresultado.z);

		float raizdistancia = Mathf.Sqrt(distancia);

		float vectorX =restaresultado.x/raizdistancia;
		float vectorY =restaresultado.y/raizdistancia;
		float vectorZ =restaresultado.z/raizdistancia;

		angulox = vectorX*57.295776f;
		anguloy = vectorY*57.295776f;
		anguloz = vectorZ*57.295776f;
	}
}
