// What the tests share: each starts the game afresh as the example does, with no saved settings,
// and plays it with the example's commands. The engine's state is static, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Partida
{
	readonly Consola consola = new Consola();

	protected Partida()
	{
		// The ads SDK keeps its video and handlers for the whole program; each test is a new program.
		typeof(RewardBasedVideoAd).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		PlayerPrefs.DeleteAll();
		Escenas.Iniciar();
	}

	protected static EstadoJuego Estado { get { return EstadoJuego.estadoJuego; } }

	protected void Jugar(params string[] lineas)
	{
		foreach (string linea in lineas) consola.Ejecutar(linea);
	}

	/// <summary>The Game scene; its launchers throw nothing unless asked.</summary>
	protected void CargarJuego(bool meteoros = false)
	{
		Jugar("load Game");
		if (!meteoros) foreach (GameObject o in Host.Objects().Where(o => o.name.StartsWith("Lanzadera"))) o.GetComponent<lanzaderaMeteoro>().CantidadMeteoros = 0;
	}

	/// <summary>A run with that score whose planet is lost in the next frame.</summary>
	protected void PerderConPuntos(int puntos)
	{
		CargarJuego();
		C<tierrascrip>("tierra").vida = 20;
		Meteoro(1, Objeto("tierra").transform.position);
		Estado.punuacion = puntos;
	}

	protected static GameObject Objeto(string nombre) { return Host.Objects().FirstOrDefault(o => o.name == nombre); }

	protected static T C<T>(string nombre) { return Objeto(nombre).GetComponent<T>(); }

	protected static int Cuantos(string nombre) { return Host.Objects().Count(o => o.name == nombre); }

	protected static void Cerca(Vector3 esperado, Vector3 real)
	{
		Assert.True(Vector3.Distance(esperado, real) < 1e-3f, "expected " + esperado + ", got " + real);
	}

	protected static string Texto(string nombre) { return C<UnityEngine.UI.Text>(nombre).text; }

	/// <summary>A still meteor of the launcher's kind (0, 1 or 2), made from its prefab.</summary>
	protected static GameObject Meteoro(int tipo, Vector3 posicion)
	{
		Rigidbody meteoro = UnityEngine.Object.Instantiate(C<lanzaderaMeteoro>("Lanzadera" + tipo).rocketPrefab, posicion, Quaternion.identity);
		return meteoro.gameObject;
	}

	/// <summary>A weapon's projectile (0 to 3) where it touches what is there.</summary>
	protected static GameObject Proyectil(int arma, Vector3 posicion)
	{
		controladorprinciapal nave = C<controladorprinciapal>("ship");
		Rigidbody[] armas = { nave.rocketPrefab, nave.rocketPrefab1, nave.rocketPrefab2, nave.rocketPrefab3 };
		return UnityEngine.Object.Instantiate(armas[arma], posicion, Quaternion.identity).gameObject;
	}

	/// <summary>The point at that distance on the ray through the sight.</summary>
	protected static Vector3 EnLaMira(float distancia)
	{
		Camera camara = Camera.main;
		Ray rayo = camara.ScreenPointToRay(camara.WorldToScreenPoint(Objeto("CanvasSight").transform.position));
		return rayo.origin + rayo.direction * distancia;
	}

	protected string Salida(params string[] lineas)
	{
		TextWriter antes = Console.Out;
		StringWriter salida = new StringWriter();
		Console.SetOut(salida);
		try { Jugar(lineas); }
		finally { Console.SetOut(antes); }
		return salida.ToString();
	}
}
