/*
 * Makes the object blink, switching its material colour between yellow and grey once per second
 * from an endless coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

public class esferaefecto : MonoBehaviour {
	private Renderer esfera;
	private float contador;

	// Use this for initialization
	void Start () {
		esfera = GetComponent<Renderer> ();

		StartCoroutine (cambiocolor());
	}
	IEnumerator cambiocolor(){ 
		while (true) {
			// The parity of contador picks the colour: even gives yellow, odd gives grey, and each
			// pass adds one.
			if (contador % 2 == 0) {
				esfera.material.color = Color.yellow; 
				contador = contador +1;
			}else if (contador % 2 != 0) {
				esfera.material.color = Color.grey;
				contador = contador +1;
			}
			yield return new WaitForSeconds (1f);
		}
		}
	// Update is called once per frame
	void Update () {
	
	}
}
