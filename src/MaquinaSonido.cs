using UnityEngine;

/// <summary>
/// Sound machine on "MaquinaSonidos". Sonido plays the effect clip of that name while the sonido
/// setting is 1; the music plays while the mute setting is 1.
/// </summary>
public class MaquinaSonido : MonoBehaviour {
	public AudioClip[] efectos;
	public AudioSource fuente;
	public AudioSource musica;

	// Update is called once per frame
	void Update () {
		if (EstadoJuego.estadoJuego.mute == 1 && !musica.isPlaying) {
			musica.Play ();
		} else if (EstadoJuego.estadoJuego.mute != 1 && musica.isPlaying) {
			musica.Stop ();
		}
	}

	/// <summary>
	/// A name with no clip plays nothing.
	/// </summary>
	public void Sonido (string nombre) {
		if (EstadoJuego.estadoJuego.sonido != 1) {
			return;
		}
		foreach (AudioClip efecto in efectos) {
			if (efecto.name == nombre) {
				fuente.PlayOneShot (efecto);
			}
		}
	}
}
