// The rules, branches and error paths that the jobs rest on.
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class Reglas : Partida
{
	[Fact]
	public void SeleccionSinMunicionSeRechazaYElDisparoVuelveAlArmaCero()
	{
		CargarJuego();
		controladorprinciapal nave = C<controladorprinciapal>("ship");
		Jugar("1");
		Estado.Laser2 = 0;
		// With Laser2 at zero the click on weapon 1 is refused, so selection stays at 0.
		Jugar("click botones seleccionarMisil 1");
		Assert.Equal(0, Estado.selection);
		Estado.Laser2 = 1;
		Jugar("click botones seleccionarMisil 1");
		nave.manualDisparovector(new Vector3(30, 30, 100), "a");
		Jugar("1");
		nave.manualDisparovector(new Vector3(30, 30, 100), "a");
		// The first shot spends the one missile left. With Laser2 now 0, the next shot falls back
		// to weapon 0, so there is one Misil clone, one Laser clone and selection 0.
		Assert.Equal((0, 0, 1, 1), (Estado.selection, Estado.Laser2, Cuantos("Misil(Clone)"), Cuantos("Laser(Clone)")));
		Jugar("1");
		nave.manualDisparovector(new Vector3(30, 30, 100), "a");
		// Weapon 0 spends nothing: Laser3 and Laser4 stay at their starting 20 while a second
		// Laser clone appears.
		Assert.Equal((0, 20, 20, 2), (Estado.Laser2, Estado.Laser3, Estado.Laser4, Cuantos("Laser(Clone)")));
		// Weapons 2 and 3 fire once at the same target.
		Jugar("click botones seleccionarMisil 3");
		nave.manualDisparovector(new Vector3(30, 30, 100), "b");
		Rigidbody coete = GameObject.Find("coete00").GetComponent<Rigidbody>();
		Vector3 velocidad = coete.velocity;
		nave.manualDisparovector(new Vector3(30, 30, 100), "b");
		// The repeat shot at target b leaves Laser4 at 19 and does not change the velocity of
		// coete00.
		Assert.Equal((19, velocidad), (Estado.Laser4, coete.velocity));
	}

	[Fact]
	public void DanoPorArmaYPuntosPorClase()
	{
		CargarJuego();
		GameObject amarillo = Meteoro(0, new Vector3(30, 30, 120));
		GameObject otro = Meteoro(0, new Vector3(-30, 30, 120));
		GameObject mediano = Meteoro(1, new Vector3(30, -30, 120));
		GameObject pequeno = Meteoro(2, new Vector3(-30, -30, 120));
		Jugar("1");
		Proyectil(1, amarillo.transform.position);
		Jugar("1");
		// The expected bar scale works out to 2 * 450 / 500 = 1.8, below the 1.9 that the weapon-0
		// hit in MeteoroSeNombraDibujaYRecibeDano expects.
		Assert.Equal(2 * 450 / 500f, amarillo.GetComponent<meteoroAmarillo>().frente.transform.localScale.x, 4);
		Proyectil(2, otro.transform.position);
		Jugar("1");
		Assert.Equal(175, Estado.punuacion);
		Jugar("150");
		Assert.Null(GameObject.Find("meteoro002"));
		int[] puntos = { 200, 150, 100 };
		GameObject[] clases = { amarillo, mediano, pequeno };
		// Each weapon-3 target survives the first 20 steps and is gone after 10 more. The score
		// then grows by that class's points, so it reads 375, 525 and 625 in turn.
		for (int clase = 0; clase < 3; clase++)
		{
			Proyectil(3, clases[clase].transform.position);
			Jugar("20");
			Assert.NotNull(GameObject.Find(clases[clase].name));
			Jugar("10");
			Assert.Null(GameObject.Find(clases[clase].name));
			Assert.Equal(175 + puntos[..(clase + 1)].Sum(), Estado.punuacion);
		}
	}

	[Fact]
	public void RuedaPagaSegunLosPasos()
	{
		ruedas rueda = C<ruedas>("Rueda");
		Jugar("1");
		(int, int, int, string)[] premios = { (0, 0, 3, "YOU EARNED 3 MISSILES TYPE 2"), (5, 3, 2, "YOU EARNED 2 MISSILES TYPE 2 \n5 SHOOT LASER TYPE 2 \nAND 3 MISSILES TYPE 1"),
			(5, 0, 0, "YOU EARNED 5 LASER TYPE 2"), (0, 5, 0, "YOU EARNED 5 MISSILES TYPE 1") };
		for (int vueltas = 96; vueltas <= 99; vueltas++)
		{
			(int laser2, int laser3, int laser4) = (Estado.Laser2, Estado.Laser3, Estado.Laser4);
			// contador is set one below vueltas, and RuedaDePremios shows that a finished spin
			// ends with the two equal.
			rueda.vueltas = vueltas;
			rueda.contador = vueltas - 1;
			rueda.SendMessage("funcion01");
			var premio = premios[vueltas - 96];
			// Only the change in each count is compared, since earlier passes add to the totals.
			// For 97 the table expects +5 Laser2, +3 Laser3 and +2 Laser4.
			Assert.Equal((premio.Item1, premio.Item2, premio.Item3), (Estado.Laser2 - laser2, Estado.Laser3 - laser3, Estado.Laser4 - laser4));
			Assert.Equal(premio.Item4, Texto("Info"));
		}
	}

	[Fact]
	public void VideoSinCargarNoPagaYUnFalloPideReintentar()
	{
		// No video was requested, so mostrar must leave each ammo count at 20 and the win screen
		// hidden.
		Jugar("1", "click Recompensa mostrar");
		Assert.Equal((20, 20, 20), (Estado.Laser2, Estado.Laser3, Estado.Laser4));
		Assert.False(Objeto("PantallaGanar").activeSelf);
		RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), "");
		Assert.Equal(("Failure", "<< Click to Retry"), (Texto("TituloSolicitar"), Texto("TextoSolicitar")));
		Assert.False(Objeto("Mostrar").activeSelf);
	}

	[Fact]
	public void ReiniciarTrasPerderEmpiezaDeCero()
	{
		PerderConPuntos(300);
		// After 210 steps the click is taken. cargarescena1 then sets level and score to 0, while
		// ReintentarTrasCuatroSegundos shows cargarescena keeping them.
		Jugar("210", "click GameOver cargarescena1", "2");
		Assert.Equal((1, 0, 0), (Estado.vida, Estado.Level, Estado.punuacion));
		Assert.Equal("SCORE: 0", Texto("Score"));
	}

	[Fact]
	public void LaNaveSeDetieneEnSusLimitesYSinVida()
	{
		CargarJuego();
		Transform nave = Objeto("ship").transform;
		Jugar("1");
		// Started just inside x 9.5, five steps of D stop the ship between 9.5 and 9.56 and show
		// IndicadorLeft; A mirrors this at -5.
		nave.position = new Vector3(9.45f, -8, 14);
		Jugar("5 D");
		Assert.InRange(nave.position.x, 9.5f, 9.56f);
		Assert.True(Objeto("IndicadorLeft").activeSelf);
		nave.position = new Vector3(-4.95f, -8, 14);
		Jugar("5 A");
		Assert.InRange(nave.position.x, -5.06f, -5f);
		Assert.True(Objeto("IndicadorRight").activeSelf);
		// 40 steps of W reach a top limit between y -7.5 and -4.5, and five more leave y
		// unchanged.
		Jugar("40 W");
		Assert.InRange(nave.position.y, -7.5f, -4.5f);
		float alto = nave.position.y;
		Jugar("5 W");
		Assert.Equal(alto, nave.position.y);
		Estado.vida = 0;
		Jugar("10 S");
		Assert.Equal(alto, nave.position.y);
	}
}
