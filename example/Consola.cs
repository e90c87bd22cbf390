// The engine's part for input: turns typed lines into frames with keys held, button clicks, drags
// and dropdown picks, scene loads, and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Consola
{
	public const string Ayuda = @"commands:
  30 D W                     run 30 frames (0.02 s each) holding keys (A D S W P Z X UpArrow DownArrow LeftArrow RightArrow)
  click <object> <method> [argument]   click the button that calls that method on that object
  drag <object> <x> [<y>]    drag a stick to screen point x y, or a slider to value x
  enddrag <object>           end the drag
  pick <object> <index>      pick a dropdown entry
  load <scene>               load Menu, Complete or Game, and run its first frame
  show [<object>]            print every text on screen, or one object's state";

	public void Ejecutar(string linea)
	{
		// RemoveEmptyEntries drops the empty tokens that repeated spaces would leave, so a blank
		// line gives no tokens and returns here, as does a line starting with "#".
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0 || p[0].StartsWith("#")) return;
		try
		{
			// A leading number is a frame count, and the rest are key names parsed
			// case-insensitively. For example, "30 D W" runs 30 frames with D and W held. The key
			// array is built before Host.Frames is called, so an unknown key name throws here and
			// no frame runs.
			if (int.TryParse(p[0], out int frames)) Host.Frames(frames, p.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
			else if (p[0] == "click") Click(p[1], p[2], p.Skip(3).ToArray());
			else if (p[0] == "drag") Arrastrar(p[1], Numero(p[2]), p.Length > 3 ? Numero(p[3]) : 0f);
			else if (p[0] == "enddrag") foreach (IEndDragHandler h in Buscar(p[1]).GetComponents<IEndDragHandler>()) h.OnEndDrag(new PointerEventData());
			else if (p[0] == "pick") Buscar(p[1]).GetComponent<Dropdown>().value = int.Parse(p[2]);
			else if (p[0] == "load") { SceneManager.LoadScene(p[1]); Host.Frames(2); }
			else if (p[0] == "show") Mostrar(p.Length > 1 ? string.Join(" ", p.Skip(1)) : null);
			else Console.WriteLine(Ayuda);
		}
		catch (Exception e)
		{
			// A method called through reflection wraps its error in InnerException, and that
			// message is the one printed. Bad numbers, missing tokens and unknown names all end up
			// here, so one bad line never stops the input loop.
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Numero(string texto) { return float.Parse(texto, CultureInfo.InvariantCulture); }

	static GameObject Buscar(string nombre)
	{
		// Throws instead of returning null, so callers can use the result directly.
		return GameObject.Find(nombre) ?? throw new ArgumentException("no active object named " + nombre);
	}

	/// <summary>
	/// Clicks the active button whose call targets that method on that object, if it is interactable.
	/// A method that no button on screen calls is called directly, as another event of the scene would.
	/// </summary>
	static void Click(string objeto, string metodo, string[] argumentos)
	{
		// Host.Components skips inactive objects and disabled behaviours, so a button on a hidden
		// panel never matches. The object named here is the call's target, not the button. For
		// example, "click botones seleccionarMisil 2" matches the weapon button whose argument is
		// 2.
		foreach (Button boton in Host.Components<Button>())
			if (boton.onClick.calls.Any(c => c.target.name == objeto && c.method == metodo && string.Join(" ", c.arguments) == string.Join(" ", argumentos)))
			{
				// The click is passed on even then; the line only reports the state.
				if (!boton.interactable) Console.WriteLine(boton.name + " is not interactable");
				boton.OnPointerClick(new PointerEventData());
				return;
			}
		// If no button matches, the first script on the object that has a public method of that
		// name is called. Each typed argument is converted to its parameter's type, so fewer
		// arguments than parameters throws.
		foreach (MonoBehaviour script in Buscar(objeto).GetComponents<MonoBehaviour>())
		{
			MethodInfo m = script.GetType().GetMethod(metodo);
			if (m == null) continue;
			m.Invoke(script, m.GetParameters().Select((q, i) => Convert.ChangeType(argumentos[i], q.ParameterType, CultureInfo.InvariantCulture)).ToArray());
			return;
		}
		throw new ArgumentException(objeto + " has no public method " + metodo);
	}

	static void Arrastrar(string nombre, float x, float y)
	{
		GameObject objeto = Buscar(nombre);
		Slider slider = objeto.GetComponent<Slider>();
		if (slider != null) slider.value = x;
		// The slider takes x as its value, and drag handlers get the point (x, y). For example, a
		// stick at (150, 150) with radio 100 dragged to (300, 150) clamps the offset of 150 to
		// 100, giving axis (1, 0).
		foreach (IDragHandler h in objeto.GetComponents<IDragHandler>()) h.OnDrag(new PointerEventData { position = new Vector2(x, y) });
	}

	static void Mostrar(string nombre)
	{
		if (nombre == null)
		{
			// Newlines become " / ", so each text prints on one line.
			foreach (Text t in Host.Components<Text>().Where(t => t.text != ""))
				Console.WriteLine(t.name + ": " + t.text.Replace("\n", " / "));
			return;
		}
		// Host.Objects includes inactive objects, unlike Buscar, so hidden panels can be shown.
		GameObject g = Host.Objects().FirstOrDefault(o => o.name == nombre) ?? throw new ArgumentException("no object named " + nombre);
		string linea = g.name + ": active=" + g.activeInHierarchy + " position=" + g.transform.position + " rotation=" + g.transform.eulerAngles
			+ " scale=" + g.transform.localScale;
		Graphic grafico = g.GetComponent<Graphic>();
		Renderer render = g.GetComponent<Renderer>();
		if (grafico != null) linea += " color=" + grafico.color;
		if (render != null) linea += " color=" + render.material.color;
		// Takes the first of these that exists, in this order: slider value, dropdown caption,
		// text, sprite name, camera far clip, then whether it is interactable.
		object valor = g.GetComponent<Slider>()?.value ?? g.GetComponent<Dropdown>()?.captionText.text ?? g.GetComponent<Text>()?.text
			?? g.GetComponent<Image>()?.sprite?.name ?? (object)g.GetComponent<Camera>()?.farClipPlane ?? g.GetComponent<Selectable>()?.interactable;
		if (valor != null) linea += " value=" + valor;
		Console.WriteLine(linea);
	}
}
