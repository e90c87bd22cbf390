// The engine's part, done in code: builds the game's scenes from the game's own classes and sets
// their fields as the scene files would. Art and sound stay blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code whenever one loads: shared sound and state objects first, then the
/// scene's own objects with their fields wired as the game's scripts expect.
/// </summary>
public static class Escenas
{
	/// <summary>The scenes in build order: the menu first, "Game" at build index 2.</summary>
	public static readonly string[] Nombres = { "Menu", "Complete", "Game" };
	/// <summary>
	/// MaquinaSonido.Sonido plays a clip by matching its name, so an effect name missing from this
	/// list plays nothing.
	/// </summary>
	static readonly string[] Sonidos = { "click", "ship1", "ship2", "alerta", "gameover", "shoot", "laser1", "laser2",
		"laser3", "laser4", "explocion", "explocion2", "detect", "sonido01", "seleccionar", "deslizar" };

	/// <summary>A start of the program: the first scene and its first frame, with the settings saved before.</summary>
	public static void Iniciar()
	{
		// Reset clears every object and timer and reloads the saved settings.
		Host.Reset();
		Host.Scenes = Nombres;
		// Removing the handler before adding it means a second call to Iniciar leaves one handler,
		// not two.
		SceneManager.sceneLoaded -= Construir;
		SceneManager.sceneLoaded += Construir;
		// Scene 0 is Menu. The frame after it runs the Start and first Update of the scene's
		// scripts.
		Host.Start(0);
		Host.Frame();
	}

	static void Construir(Scene escena, LoadSceneMode modo)
	{
		// Every scene has its EstadoJuego, made first; the first one travels from scene to scene.
		Con<EstadoJuego>("EstadoJuego");
		MaquinaSonido maquina = Con<MaquinaSonido>("MaquinaSonidos");
		maquina.efectos = Sonidos.Select(n => new AudioClip { name = n }).ToArray();
		// The music source gets a clip because AudioSource.Play only sets isPlaying when a clip is
		// set. Without one, MaquinaSonido.Update would call Play again on every frame.
		maquina.fuente = maquina.gameObject.AddComponent<AudioSource>();
		maquina.musica = maquina.gameObject.AddComponent<AudioSource>();
		maquina.musica.clip = new AudioClip { name = "musica" };
		Transform canvas = Objeto("Canvas").transform;
		// Any name other than Menu or Complete builds the Game scene.
		if (escena.name == "Menu") Menu(canvas);
		else if (escena.name == "Complete") Completo(canvas);
		else Juego(canvas);
	}

	static void Menu(Transform canvas)
	{
		// Each slider's name is parsed by Deslizador into the setting it controls, so every name
		// here must be one of those settings.
		foreach (string dato in new[] { "Sonido", "Mute", "Camera1", "Camera2", "Controlador" }) Deslizador(dato, canvas);

		Dropdown lista = Con<Dropdown>("Dificultad", canvas);
		lista.captionText = Texto("Label", lista.transform, "EASY");
		foreach (string nivel in new[] { "EASY", "NORMAL", "HARD" }) lista.options.Add(new Dropdown.OptionData(nivel));
		lista.gameObject.AddComponent<juego1>();

		ruedas rueda = Con<ruedas>("Rueda", canvas);
		rueda.Frente = Objeto("Frente", rueda.transform).transform;
		rueda.textos = Objeto("MensajeRueda", canvas, activo: false);
		rueda.info = Texto("Info", rueda.textos.transform, "");
		// A console click targets the method's owner, so this button is reached with "click Rueda
		// funcion1".
		Boton(Objeto("Girar", canvas), rueda, "funcion1");

		videorecompensado video = Con<videorecompensado>("Recompensa", canvas);
		Button solicitar = Boton(Objeto("Solicitar", video.transform), video, "solicitar");
		video.botonCargar = solicitar.image;
		video.textBotonSolicitar = Texto("TextoSolicitar", solicitar.transform, "");
		video.textBotonSolicitartitulo = Texto("TituloSolicitar", video.transform, "Earn Munitions");
		// The button starts hidden, and its text starts inactive too.
		Button mostrar = Boton(Objeto("Mostrar", video.transform, activo: false), video, "mostrar");
		video.botonMostrar = mostrar.image;
		video.textBotonMostrar = Texto("TextoMostrar", mostrar.transform, "SHOW", false);
		Boton(Objeto("Reiniciar", video.transform), video, "reiniciar");
		video.pantallaganar = Objeto("PantallaGanar", canvas, activo: false);
		video.textoganar = Texto("TextoGanar", video.pantallaganar.transform, "");

		Boton(Objeto("BotonTienda", canvas), Con<googleplay>("googleplay", canvas), "openLink");
		Boton(Objeto("BotonPrivacidad", canvas), Con<privacypolicy>("privacypolicy", canvas), "openLink");
	}

	static void Completo(Transform canvas)
	{
		Complete completo = Con<Complete>("Complete", canvas);
		completo.imagenNumero1 = Con<Image>("Numero1", canvas);
		completo.imagenNumero2 = Con<Image>("Numero2", canvas);
		completo.botonIniciar = Boton(Objeto("Continuar", canvas), completo, "botoncontinuar");
		completo.TextoBotonIniciar = Texto("TextoContinuar", completo.botonIniciar.transform, "CONTINUE");
	}

	static void Juego(Transform canvas)
	{
		// The camera looks ahead at the meteors; the sight and the ship's limits move with it.
		// The ship sits in front of the planet, in the meteors' way.
		Camera camara = Con<Camera>("Main Camera", null, 2, 3, -22);
		camara.tag = "MainCamera";
		movimientoCamara movimiento = camara.gameObject.AddComponent<movimientoCamara>();
		movimiento.direccioncamara = Objeto("DireccionCamara", null, 2, 2, 40);
		GameObject cSight = Objeto("C_Sight", camara.transform, 2, 0.5f, 10);
		lin mira = Con<lin>("CanvasSight", cSight.transform, 2, 0.5f, 10);
		mira.mainCam = camara;
		mira.posInicio = Objeto("posInicio", cSight.transform, 2, 0.5f, 10);
		mira.posFin = Objeto("posFin", cSight.transform, 2, 0.5f, 10);
		mira.sight = Con<Image>("Sight", mira.transform, 2, 0.5f, 10);

		GameObject nave = Objeto("ship", null, 2, -8, 14);
		nave.layer = Physics.IgnoreRaycastLayer;
		nave.AddComponent<Rigidbody>();
		nave.AddComponent<SphereCollider>().radius = 1;
		nave.AddComponent<Animator>();
		controladorprinciapal control = nave.AddComponent<controladorprinciapal>();
		movimiento.player = nave;
		control.rocketPrefab = Arma("Laser");
		control.rocketPrefab1 = Arma("Misil");
		control.rocketPrefab2 = Arma("misil 1");
		control.rocketPrefab3 = Arma("Misil2");
		control.luz = Con<Light>("LuzNave", nave.transform, 2, -8, 14);
		// Top and Buttom sit 3 units above and below the ship's y of -8, at -4.5 and -10.5. As
		// children of the camera, they move with it.
		control.topObject = Objeto("Top", camara.transform, 2, -4.5f, 14);
		control.ButtomObject = Objeto("Buttom", camara.transform, 2, -10.5f, 14);
		control.lateral1 = Objeto("lateral1", canvas, activo: false);
		control.lateral2 = Objeto("lateral2", canvas, activo: false);
		control.IndicadorRight = Objeto("IndicadorRight", canvas, activo: false);
		control.IndicadorLeft = Objeto("IndicadorLeft", canvas, activo: false);
		control.mainCamera = camara;
		control.sight = mira.gameObject;
		control.C_Sight = cSight;
		control.CamaraMetero = Con<Camera>("CamaraMeteoro").transform;
		// The rocket view needs its own Camera component next to cam3.
		control.Camaracoete = Con<cam3>("Camaracoete", null, 10, 5, -10);
		control.Camaracoete.gameObject.AddComponent<Camera>();

		tierrascrip tierra = Con<tierrascrip>("tierra", null, 2, -12, 0);
		// A trigger of radius 8 around the planet at (2, -12, 0).
		SphereCollider esfera = tierra.gameObject.AddComponent<SphereCollider>();
		esfera.radius = 8;
		esfera.isTrigger = true;
		tierra.impacto = tierra.gameObject.AddComponent<ParticleSystem>();
		tierra.impactos = Objeto("Impactos", tierra.transform, activo: false);
		tierra.intensidad = Con<Light>("LuzTierra");
		tierra.fondo = Objeto("VidaTierraFondo", canvas);
		tierra.frente = Objeto("VidaTierra", canvas);
		// Both health bars get the same scale, 5 wide, one drawn over the other.
		tierra.fondo.transform.localScale = tierra.frente.transform.localScale = new Vector3(5, 1, 1);

		// The order matters: launcher tipo 0, 1 and 2 takes the prefab at the same index.
		Rigidbody[] meteoros = { Meteoro<meteoroAmarillo>("MeteoroAmarillo", "borrar"),
			Meteoro<meteoroPequenoMediano>("MeteoroPequenoMediano", "BorrarRedondo"),
			Meteoro<meteoroPequenoMediano2>("MeteoroPequenoMediano2", "BorrarCuadrado") };
		lanzaderaMeteoro[] lanzaderas = new lanzaderaMeteoro[3];
		for (int tipo = 0; tipo < 3; tipo++)
		{
			lanzaderaMeteoro lanzadera = lanzaderas[tipo] = Con<lanzaderaMeteoro>("Lanzadera" + tipo, null, 2, 10, 130);
			lanzadera.gameObject.AddComponent<Animator>();
			lanzadera.rocketPrefab = meteoros[tipo];
			lanzadera.tierra = tierra.gameObject;
			lanzadera.tipo = tipo;
			lanzadera.velocidad = 8;
			// The launchers start 1, 3 and 5 seconds in, so their waves are staggered.
			lanzadera.tiempoDeInicio = 1 + 2 * tipo;
			lanzadera.Tiempo = 6;
			lanzadera.CantidadMeteoros = 3;
		}

		score hud = Con<score>("botones", canvas);
		hud.Score = Texto("Score", hud.transform, "");
		hud.level = Texto("Level", hud.transform, "");
		hud.Laser1 = Texto("Laser1", hud.transform, "");
		hud.Laser2 = Texto("Laser2", hud.transform, "");
		hud.Laser3 = Texto("Laser3", hud.transform, "");
		hud.Laser4 = Texto("Laser4", hud.transform, "");
		// Four weapon buttons, Arma0 to Arma3, call seleccionarMisil with 0 to 3. For example,
		// "click botones seleccionarMisil 3" picks the last one.
		Button[] armas = Enumerable.Range(0, 4).Select(i => Boton(Objeto("Arma" + i, hud.transform), hud, "seleccionarMisil", i)).ToArray();
		hud.boton1 = armas[0];
		hud.boton2 = armas[1];
		hud.boton3 = armas[2];
		hud.boton4 = armas[3];

		// A slider at screen point (640, 100) whose range starts at -1.
		Slider deslizador = Con<Slider>("Slider", canvas, 640, 100);
		deslizador.minValue = -1;
		deslizador.gameObject.AddComponent<Controlador>();
		BotonPause pausa = Con<BotonPause>("BotonPause", canvas);
		// The pause button sits on the BotonPause object itself and reuses the image Boton gave
		// it.
		pausa.BtnBoton = Boton(pausa.gameObject, pausa, "CambioValor");
		pausa.ImgBoton = pausa.BtnBoton.image;
		pausa.TxtBoton = Texto("TextoPause", pausa.transform, "II");
		pausa.ObjSonido = Panel("PanelSonido", "Sonido", canvas);
		pausa.ObjMusica = Panel("PanelMusica", "Mute", canvas);
		pausa.Objcam1 = Panel("PanelCamara1", "Camera1", canvas);
		pausa.Objcam2 = Panel("PanelCamara2", "Camera2", canvas);
		ControladorJoy2 joy = Con<ControladorJoy2>("ControlesJoy", canvas);
		// The two sticks sit at x 150 and x 1130, both at y 150, on a 1280-pixel-wide screen.
		joy.j1 = Palanca("Frente_Joystick1", canvas, 150);
		joy.j2 = Palanca("Frente_Joystick2", canvas, 1130);
		joy.slider1 = deslizador.gameObject;
		joy.boton = pausa.gameObject;

		gameover fin = Con<gameover>("GameOver", canvas, activo: false);
		Texto("TituloGameOver", fin.transform, "GAME OVER");
		fin.boton1 = Boton(Objeto("Reintentar", fin.transform), fin, "cargarescena");
		fin.text = Texto("TextoReintentar", fin.boton1.transform, "RETRY");
		fin.boton2 = Boton(Objeto("Reiniciar", fin.transform), fin, "cargarescena1");
		fin.text2 = Texto("TextoReiniciar", fin.boton2.transform, "RESTART");
		// The ship and the planet both show the same hidden game-over panel.
		control.ActivarGameOver = tierra.ActivarGameOver = fin.gameObject;

		// A non-empty unit id is needed, because an interstitial with an empty id loads nothing.
		Con<GestorDePublicidad>("Publicidad").unidad = "interstitial-unit";
		Con<esferaefecto>("Esfera", null, -6, 4, 30).gameObject.AddComponent<Renderer>();

		// The launchers start their waves when the scene starts.
		foreach (lanzaderaMeteoro lanzadera in lanzaderas) lanzadera.iniciarsecuencias();
	}

	/// <summary>A weapon's prefab: its clones are named "name(Clone)", as the meteors test.</summary>
	static Rigidbody Arma(string nombre)
	{
		// Host.Prefab takes the whole tree out of the scene, so these scripts never wake; only the
		// copies made from it do.
		GameObject arma = Objeto(nombre);
		arma.layer = Physics.IgnoreRaycastLayer;
		SphereCollider esfera = arma.AddComponent<SphereCollider>();
		esfera.radius = 0.5f;
		esfera.isTrigger = true;
		// The explosion child starts inactive, and each copy carries its own.
		arma.AddComponent<impacto>().objetoExplosion = Objeto("Explosion", arma.transform, activo: false);
		Rigidbody cuerpo = arma.AddComponent<Rigidbody>();
		Host.Prefab(arma);
		return cuerpo;
	}

	/// <summary>A meteor's prefab, tagged Meteoro; the end of its removal animation calls borra.</summary>
	static Rigidbody Meteoro<T>(string nombre, string borrar) where T : MonoBehaviour
	{
		GameObject meteoro = Objeto(nombre);
		meteoro.tag = "Meteoro";
		SphereCollider esfera = meteoro.AddComponent<SphereCollider>();
		esfera.radius = 2.5f;
		esfera.isTrigger = true;
		// The removal state lasts 0.5 s, which is 25 frames of 0.02 s. When it ends, the Animator
		// sends "borra" to the meteor.
		meteoro.AddComponent<Animator>().AddClip(borrar, 0.5f, "borra");
		meteoro.AddComponent<LineRenderer>().positionCount = 6;
		// dynamic lets the three meteor classes share this code. Their fondo and frente fields are
		// found at run time, and a T without them throws there.
		dynamic script = meteoro.AddComponent<T>();
		script.fondo = Objeto("fondo", meteoro.transform, 0, 3, 0);
		script.frente = Objeto("frente", meteoro.transform, 0, 3, 0);
		// A health bar 2 wide and 0.2 tall, 3 units above the meteor.
		script.fondo.transform.localScale = script.frente.transform.localScale = new Vector3(2, 0.2f, 1);
		Rigidbody cuerpo = meteoro.AddComponent<Rigidbody>();
		Host.Prefab(meteoro);
		return cuerpo;
	}

	static GameObject Palanca(string nombre, Transform padre, float x)
	{
		ControladorDeJuegoJoystick palanca = Con<ControladorDeJuegoJoystick>(nombre, padre, x, 150);
		// The knob starts where the stick is, so the stick starts centred with a zero axis.
		palanca.palanca = Objeto("Palanca", palanca.transform, x, 150).transform;
		return palanca.gameObject;
	}

	/// <summary>A pause panel, hidden, holding one settings slider.</summary>
	static GameObject Panel(string nombre, string dato, Transform canvas)
	{
		GameObject panel = Objeto(nombre, canvas, activo: false);
		Deslizador(dato, panel.transform);
		return panel;
	}

	/// <summary>A settings slider named after its setting, at 1.</summary>
	static void Deslizador(string dato, Transform padre)
	{
		Slider slider = Con<Slider>(dato, padre);
		// Every setting slider starts at 1.
		slider.value = 1;
		selectvalorSlider valor = slider.gameObject.AddComponent<selectvalorSlider>();
		valor.slider01 = slider;
		valor.Background01 = Con<Image>("Background", slider.transform);
		valor.Fill01 = Con<Image>("Fill", slider.transform);
		valor.Handle01 = Con<Image>("Handle", slider.transform);
		// A serialized private field, set by name as the scene file does.
		FieldInfo datos = typeof(selectvalorSlider).GetField("datos", BindingFlags.Instance | BindingFlags.NonPublic);
		datos.SetValue(valor, Enum.Parse(datos.FieldType, dato));
	}

	/// <summary>A button on the object, whose click calls that method on the target.</summary>
	static Button Boton(GameObject objeto, Component destino, string metodo, params object[] argumentos)
	{
		Button boton = objeto.AddComponent<Button>();
		boton.image = objeto.AddComponent<Image>();
		// The listener stores the target, method and arguments, which is what Consola's click
		// command matches.
		boton.onClick.AddPersistentListener(destino, metodo, argumentos);
		return boton;
	}

	static Text Texto(string nombre, Transform padre, string texto, bool activo = true)
	{
		Text t = Con<Text>(nombre, padre, activo: activo);
		t.text = texto;
		return t;
	}

	static T Con<T>(string nombre, Transform padre = null, float x = 0, float y = 0, float z = 0, bool activo = true) where T : Component
	{
		// Every component is added to a new object of its own, made by Objeto.
		return Objeto(nombre, padre, x, y, z, activo).AddComponent<T>();
	}

	static GameObject Objeto(string nombre, Transform padre = null, float x = 0, float y = 0, float z = 0, bool activo = true)
	{
		GameObject objeto = new GameObject(nombre);
		// The position is set before the parent, and SetActive comes last.
		objeto.transform.position = new Vector3(x, y, z);
		objeto.transform.parent = padre;
		objeto.SetActive(activo);
		return objeto;
	}
}
