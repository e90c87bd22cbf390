// One short test for each job of the game, in the order of the list of jobs.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Trabajos : Partida
{
	[Fact]
	public void EstadoUnicoGuardaYReiniciaLaPartida()
	{
		// With no saved settings the state starts at sound 1, mute 1, Laser2 20 and level 1, and
		// loading Game keeps that one object.
		EstadoJuego primero = Estado;
		Assert.Equal((1, 1, 20, 1), (Estado.sonido, Estado.mute, Estado.Laser2, Estado.Level));
		CargarJuego();
		Jugar("1");
		Assert.Same(primero, Estado);
		Assert.Single(Host.Objects(), o => o.GetComponent<EstadoJuego>() != null);
		Estado.Laser2 = 7;
		Estado.Guardar();
		// Guardar stores Laser2 = 7. GameOver puts life back to 1 and meteoro to 0, and a fresh
		// Escenas.Iniciar still gives 7.
		Estado.vida = 0;
		Estado.meteoro = 5;
		Estado.GameOver();
		Assert.Equal((1, 0), (Estado.vida, Estado.meteoro));
		Escenas.Iniciar();
		Assert.Equal(7, Estado.Laser2);
	}

	[Fact]
	public void DeslizadorGuardaSuAjuste()
	{
		// Dragging Sonido to 0 saves 0 under sonido and sets the handle's alpha to 50/255;
		// dragging it to 1 gives 150/255.
		Jugar("2", "drag Sonido 0", "1");
		Assert.Equal(0, Estado.sonido);
		Assert.Equal(0, PlayerPrefs.GetInt("sonido", 1));
		selectvalorSlider sonido = C<selectvalorSlider>("Sonido");
		Assert.Equal(50 / 255f, sonido.Handle01.color.a);
		Jugar("drag Sonido 1", "1");
		Assert.Equal(150 / 255f, sonido.Handle01.color.a);
		Assert.False(Objeto("Controlador").activeSelf);
		Assert.Equal(1, Estado.controlador);
	}

	[Fact]
	public void DificultadSeMuestraYSeGuarda()
	{
		// Saved choice 2 is set before the start. The caption still reads EASY after 20 steps and
		// reads HARD only after 10 more.
		PlayerPrefs.SetInt("estado", 2);
		Escenas.Iniciar();
		Dropdown lista = C<Dropdown>("Dificultad");
		Jugar("20");
		Assert.Equal("EASY", lista.captionText.text);
		Jugar("10");
		Assert.Equal("HARD", lista.captionText.text);
		Jugar("pick Dificultad 1", "1");
		Assert.Equal(1, Estado.estado);
		Assert.Equal(1, PlayerPrefs.GetInt("estado", 0));
	}

	[Fact]
	public void DisposicionDeLosControles()
	{
		CargarJuego();
		Jugar("1");
		// Each layout value is applied after one step: 0 places Frente_Joystick1 and Slider, and 1
		// places Frente_Joystick2.
		Estado.controlador = 0;
		Jugar("1");
		Assert.Equal(new Vector3(150, -1050, 0), Objeto("Frente_Joystick1").transform.position);
		Assert.Equal(new Vector3(640, -1100, 0), Objeto("Slider").transform.position);
		Estado.controlador = 1;
		Jugar("1");
		Assert.Equal(new Vector3(1130, 150, 0), Objeto("Frente_Joystick2").transform.position);
	}

	[Fact]
	public void LaNaveSeMueveConTeclasYPalanca()
	{
		CargarJuego();
		Transform nave = Objeto("ship").transform;
		Jugar("30 D");
		Cerca(new Vector3(5, -8, 14), nave.position);
		// Palanca is expected at (150, 250) although the drag went to (150, 400). Once the drag
		// ends, the ship has gone from y -8 to -7 with x still 5.
		Jugar("drag Frente_Joystick1 150 400", "10");
		Cerca(new Vector3(150, 250, 0), Objeto("Palanca").transform.position);
		Jugar("enddrag Frente_Joystick1", "10");
		Cerca(new Vector3(5, -7, 14), nave.position);
	}

	[Fact]
	public void LaMiraDisparaAlMeteoro()
	{
		CargarJuego();
		// LeftArrow sets the sight moving. A meteor 130 units along the ray through it then draws
		// two Laser shots within 12 steps and makes Sight fully opaque.
		Jugar("2 LeftArrow");
		Assert.True(C<lin>("CanvasSight").isMove);
		GameObject meteoro = Meteoro(0, EnLaMira(130));
		Jugar("12");
		Assert.Equal(2, Cuantos("Laser(Clone)"));
		Assert.Equal(1f, C<Image>("Sight").color.a);
		Object.Destroy(meteoro);
		Jugar("2");
		Assert.Equal(.39f, C<Image>("Sight").color.a);
		Assert.False(Objeto("lateral1").activeSelf);
	}

	[Fact]
	public void ArmaConMunicion()
	{
		CargarJuego();
		Jugar("1", "click botones seleccionarMisil 1");
		Assert.Equal(1, Estado.selection);
		// One weapon-1 shot takes Laser2 from 20 to 19 and makes one Misil clone.
		C<controladorprinciapal>("ship").manualDisparovector(new Vector3(30, 30, 100), "nada");
		Assert.Equal(19, Estado.Laser2);
		Assert.Equal(1, Cuantos("Misil(Clone)"));
	}

	[Fact]
	public void ElCoeteBuscaSuBlancoYLaCamaraLoSigue()
	{
		CargarJuego();
		GameObject meteoro = Meteoro(0, new Vector3(2, 5, 60));
		Jugar("1", "click botones seleccionarMisil 2");
		// Three steps after this shot, coete00 carries the tag laser and Camaracoete follows it at
		// an offset of (0, 2, -6).
		C<controladorprinciapal>("ship").manualDisparovector(meteoro.transform.position, meteoro.name);
		Jugar("3");
		GameObject coete = GameObject.Find("coete00");
		Assert.Equal("laser", coete.tag);
		Assert.Same(coete, C<cam3>("Camaracoete").datocoete);
		Assert.Equal(1, Estado.coete);
		Cerca(coete.transform.position + new Vector3(0, 2, -6), Objeto("Camaracoete").transform.position);
		// By step 600 the score is 175 and no coete00 is left.
		Jugar("600");
		Assert.Equal(175, Estado.punuacion);
		Assert.Equal(0, Cuantos("coete00"));
		// A homing rocket whose target is gone, or behind it, flies on with no error.
		GameObject detras = Meteoro(0, new Vector3(2, 5, 5));
		Jugar("1");
		C<controladorprinciapal>("ship").manualDisparovector(new Vector3(2, 5, 60), "nadie");
		C<controladorprinciapal>("ship").manualDisparovector(detras.transform.position, detras.name);
		Assert.DoesNotContain("Exception", Salida("3"));
	}

	[Fact]
	public void LanzaderaLanzaSuOleada()
	{
		CargarJuego(meteoros: true);
		lanzaderaMeteoro lanzadera = C<lanzaderaMeteoro>("Lanzadera0");
		Assert.InRange(Vector3.Distance(lanzadera.transform.position, new Vector3(2, 10, 130)), 0f, 20f * Mathf.Sqrt(2));
		// A dot product above 0.9 bounds the angle between the meteor's flight and the line to
		// tierra at acos 0.9 ≈ 25.8 degrees.
		Jugar("52");
		Assert.Equal(2, lanzadera.CantidadMeteoros);
		Rigidbody meteoro = lanzadera.GetComponentInChildren<Rigidbody>();
		Vector3 haciaLaTierra = (Objeto("tierra").transform.position - lanzadera.transform.position).normalized;
		Assert.True(Vector3.Dot(meteoro.velocity.normalized, haciaLaTierra) > 0.9f);
		// After 300 more steps the count is 1 with estado still true; after another 300, estado is
		// false.
		Jugar("300");
		Assert.Equal(1, lanzadera.CantidadMeteoros);
		Assert.True(lanzadera.estado);
		Jugar("300");
		Assert.False(lanzadera.estado);
	}

	[Fact]
	public void MeteoroSeNombraDibujaYRecibeDano()
	{
		CargarJuego();
		GameObject meteoro = Meteoro(0, new Vector3(30, 30, 120));
		Jugar("1");
		Assert.Equal("meteoro001", meteoro.name);
		Assert.Equal(new Vector3(30, 30, 120), meteoro.GetComponent<LineRenderer>().GetPosition(0));
		Proyectil(0, meteoro.transform.position);
		Jugar("1");
		// The weapon-0 hit leaves the bar at 2 * 475 / 500 = 1.9.
		Assert.Equal(2 * 475 / 500f, meteoro.GetComponent<meteoroAmarillo>().frente.transform.localScale.x, 4);
		// A turned meteor explodes once, and once more when the game is lost: one push up each time.
		GameObject[] meteoros = { meteoro, Meteoro(1, new Vector3(-30, 30, 120)), Meteoro(2, new Vector3(30, -30, 120)) };
		Jugar("155");
		foreach (GameObject m in meteoros) m.transform.rotation = Quaternion.Euler(0, 0, 30);
		Jugar("10");
		Estado.vida = 0;
		Jugar("10");
		// 0.16 is the upward speed after both explosions, the same for all three kinds.
		foreach (GameObject m in meteoros) Assert.Equal(0.16f, m.GetComponent<Rigidbody>().velocity.y, 4);
	}

	[Fact]
	public void LaTierraPierdeVidaHastaElFin()
	{
		CargarJuego();
		tierrascrip tierra = C<tierrascrip>("tierra");
		for (int golpe = 1; golpe <= 5; golpe++)
		{
			Assert.False(Objeto("GameOver").activeSelf);
			Meteoro(1, tierra.transform.position);
			Jugar("1");
			// Each type-1 meteor takes 20 off tierra's 100 and 1 off the bar's 5, so after hit 3
			// the values are 40 and 2.
			Assert.Equal(100 - 20 * golpe, tierra.vida);
			Assert.Equal(5 - golpe, tierra.frente.transform.localScale.x, 4);
		}
		Assert.True(Objeto("GameOver").activeSelf);
		Assert.Equal(0, Estado.vida);
		// A sixth hit after the end leaves both at 0, not below.
		Meteoro(1, tierra.transform.position);
		Jugar("1");
		Assert.Equal((0f, 0f), (tierra.vida, tierra.frente.transform.localScale.x));
	}

	[Fact]
	public void UnMeteoroQueTocaLaNaveTerminaLaPartida()
	{
		CargarJuego();
		Meteoro(2, Objeto("ship").transform.position);
		// Life is 0 after two steps, but the game-over screen, with the ship gone, shows only
		// within the next 50 steps.
		Jugar("2");
		Assert.Equal(0, Estado.vida);
		Assert.False(Objeto("GameOver").activeSelf);
		Jugar("50");
		Assert.True(Objeto("GameOver").activeSelf);
		Assert.Null(GameObject.Find("ship"));
		Jugar("50");
		Assert.Null(GameObject.Find("meteoro001"));
	}

	[Fact]
	public void MarcadorYRecord()
	{
		CargarJuego();
		Jugar("1");
		// The score text stays at 0 until guardar is 1; then 500 shows and is kept as the record,
		// in the state and under puntuacionMaxima.
		Estado.punuacion = 500;
		Jugar("1");
		Assert.Equal("SCORE: 0", Texto("Score"));
		Estado.guardar = 1;
		Jugar("1");
		Assert.Equal(("SCORE: 500", "LEVEL: 1", "20"), (Texto("Score"), Texto("Level"), Texto("Laser2")));
		Assert.Equal(500, Estado.puntuacionMaxima);
		Assert.Equal(500, PlayerPrefs.GetInt("puntuacionMaxima", 0));
	}

	[Fact]
	public void LaCamaraAvanzaRetrocedeYSigueALaNave()
	{
		CargarJuego();
		Transform camara = Objeto("Main Camera").transform;
		// 100 steps of Z bring the camera to z 40 and the ship to z 76, with the far plane at 550.
		Jugar("100 Z");
		Assert.Equal(40, camara.position.z);
		Assert.Equal(76, Objeto("ship").transform.position.z);
		Assert.Equal(550, Camera.main.farClipPlane);
		Jugar("drag Slider -1", "100", "enddrag Slider");
		Assert.Equal(-12, camara.position.z);
		Jugar("10 D");
		Assert.Equal(3, camara.position.x, 4);
	}

	[Fact]
	public void PausaDetieneYReanudaElTiempo()
	{
		CargarJuego();
		GameObject meteoro = Meteoro(0, new Vector3(30, 30, 120));
		meteoro.GetComponent<Rigidbody>().velocity = Vector3.forward;
		// For 50 steps after P, both the time and the moving meteor stay still, the label shows >
		// in gray and PanelSonido is open.
		Jugar("1 P", "1");
		Vector3 quieto = meteoro.transform.position;
		float tiempo = Time.time;
		Jugar("50");
		Assert.Equal((0f, tiempo, quieto), (Time.timeScale, Time.time, meteoro.transform.position));
		Assert.Equal((">", Color.gray), (Texto("TextoPause"), C<Image>("BotonPause").color));
		Assert.True(Objeto("PanelSonido").activeSelf);
		Jugar("click BotonPause CambioValor", "1");
		Assert.Equal((1f, "II", Color.white), (Time.timeScale, Texto("TextoPause"), C<Image>("BotonPause").color));
		Assert.False(Objeto("PanelCamara2").activeSelf);
		Assert.NotEqual(quieto, meteoro.transform.position);
	}

	[Fact]
	public void ReintentarTrasCuatroSegundos()
	{
		PerderConPuntos(300);
		// A click after 195 steps is ignored. After 200 steps it is taken, and the game goes on at
		// level 2 with the 300 points.
		Jugar("195", "click GameOver cargarescena", "1");
		Assert.True(Objeto("GameOver").activeSelf);
		Jugar("5", "click GameOver cargarescena", "1");
		Assert.False(Objeto("GameOver").activeSelf);
		Assert.Equal((1, 2, 300), (Estado.vida, Estado.Level, Estado.punuacion));
		Jugar("30 D");
		Assert.Equal(5, Objeto("ship").transform.position.x, 4);
	}

	[Fact]
	public void NivelCompletado()
	{
		Estado.Level = 3;
		// A click after 95 steps is ignored and one after 100 is taken, raising level 3 to 4 and
		// loading Game.
		Jugar("load Complete", "95", "click Complete botoncontinuar", "1");
		Assert.Equal(("numeros_2", "numeros_9"), (C<Image>("Numero1").sprite.name, C<Image>("Numero2").sprite.name));
		Assert.Equal(3, Estado.Level);
		Jugar("5", "click Complete botoncontinuar", "1");
		Assert.Equal(4, Estado.Level);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Estado.Level = 12;
		Jugar("load Complete");
		Assert.Equal(("numeros_1", "numeros_0"), (C<Image>("Numero1").sprite.name, C<Image>("Numero2").sprite.name));
	}

	[Fact]
	public void RuedaDePremios()
	{
		ruedas rueda = C<ruedas>("Rueda");
		int municion = Estado.Laser2 + Estado.Laser3 + Estado.Laser4;
		// After 300 steps the message is hidden and the front sits at a multiple of 90 degrees. By
		// step 800 contador equals vueltas and the total ammo has grown.
		Jugar("click Rueda funcion1", "300");
		Assert.False(Objeto("MensajeRueda").activeSelf);
		Assert.Equal(0, rueda.Frente.eulerAngles.z % 90, 3);
		Jugar("500");
		Assert.Equal(rueda.vueltas, rueda.contador);
		Assert.True(Objeto("MensajeRueda").activeSelf);
		Assert.StartsWith("YOU EARNED", Texto("Info"));
		Assert.True(Estado.Laser2 + Estado.Laser3 + Estado.Laser4 > municion);
		// A second spin turns from the start again, and pays again.
		municion = Estado.Laser2 + Estado.Laser3 + Estado.Laser4;
		// A second spin restarts contador, which reads between 1 and 20 after 20 steps.
		Jugar("click Rueda funcion1", "20");
		Assert.InRange(rueda.contador, 1, 20);
		Jugar("800");
		Assert.True(Estado.Laser2 + Estado.Laser3 + Estado.Laser4 > municion);
	}

	[Fact]
	public void VideoRecompensado()
	{
		// A request shows Wait... with Mostrar in green. Showing then adds 20 Laser2 and 10 each
		// of Laser3 and Laser4 to the starting 20.
		Jugar("1", "click Recompensa solicitar");
		Assert.Equal("Wait...", Texto("TextoSolicitar"));
		Assert.Equal(Color.green, C<Image>("Mostrar").color);
		Jugar("click Recompensa mostrar");
		Assert.Equal((40, 30, 30), (Estado.Laser2, Estado.Laser3, Estado.Laser4));
		Assert.True(Objeto("PantallaGanar").activeSelf);
		Assert.Equal("You just got 1 munitions!", Texto("TextoGanar"));
		Jugar("click Recompensa reiniciar");
		Assert.Equal((Color.white, false), (C<Image>("Mostrar").color, Objeto("Mostrar").activeSelf));
		Assert.Equal("Earn Munitions", Texto("TituloSolicitar"));
		// After the menu is loaded again, a video pays once.
		Jugar("load Menu", "click Recompensa solicitar", "click Recompensa mostrar");
		// 60 is the 40 from before plus exactly one more payment of 20.
		Assert.Equal(60, Estado.Laser2);
	}

	[Fact]
	public void IntersticialSeMuestraUnaVezPorCarga()
	{
		CargarJuego();
		Jugar("1");
		// A second Perder finds no interstitial ready, and cargaradmob makes the next one show.
		Assert.Contains("Interstitial ad shown", Salida("click Publicidad Perder"));
		Assert.Contains("Interstitial is not ready yet.", Salida("click Publicidad Perder"));
		Assert.Contains("Interstitial ad shown", Salida("click Publicidad cargaradmob", "click Publicidad Perder"));
	}

	[Fact]
	public void Enlaces()
	{
		// Each openLink is checked through the line it writes to the console.
		Assert.Contains("OpenURL: https://store.example/app", Salida("click googleplay openLink"));
		Assert.Contains("OpenURL: https://studioblog.example/p/privacy-policy.html", Salida("click privacypolicy openLink"));
	}

	[Fact]
	public void SonidoSegunLosAjustes()
	{
		MaquinaSonido maquina = C<MaquinaSonido>("MaquinaSonidos");
		Jugar("1", "click MaquinaSonidos Sonido shoot");
		Assert.Equal("shoot", maquina.fuente.lastPlayed.name);
		Assert.True(maquina.musica.isPlaying);
		Estado.sonido = 0;
		Estado.mute = 0;
		// With sonido and mute at 0, click is not played and the music stops after a step.
		Jugar("click MaquinaSonidos Sonido click", "1");
		Assert.Equal("shoot", maquina.fuente.lastPlayed.name);
		Assert.False(maquina.musica.isPlaying);
	}

	[Fact]
	public void EsferaParpadea()
	{
		CargarJuego();
		Renderer esfera = C<Renderer>("Esfera");
		// The sphere is yellow after 1 step, grey after 51 and yellow again after 101.
		Jugar("1");
		Assert.Equal(Color.yellow, esfera.material.color);
		Jugar("50");
		Assert.Equal(Color.grey, esfera.material.color);
		Jugar("50");
		Assert.Equal(Color.yellow, esfera.material.color);
	}
}
