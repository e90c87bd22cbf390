using UnityEngine;

/// <summary>
/// Side view of a homing rocket, on "Camaracoete". Firing one sets nombrecoete and busquedacamara =
/// false; this finds the rocket by that name, keeps it in datocoete and follows it, looking at it,
/// until datocoete is null or the rocket is gone.
/// </summary>
public class cam3 : MonoBehaviour {
	public string nombrecoete;
	public bool busquedacamara = true;
	public GameObject datocoete;
	public Vector3 distancia = new Vector3 (0f, 2f, -6f);

	// Update is called once per frame
	void Update () {
		if (!busquedacamara) {
			datocoete = GameObject.Find (nombrecoete);
			if (datocoete != null) {
				// Taking a rocket advances coete, so the next rocket gets a name of its own.
				busquedacamara = true;
				EstadoJuego.estadoJuego.coete++;
			}
		}
		if (datocoete != null) {
			transform.position = datocoete.transform.position + distancia;
			transform.LookAt (datocoete.transform.position);
		}
	}
}
