using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick. A drag moves the knob toward the pointer, no farther than radio from home, and
/// sets axis to that offset over radio, so x and y each run from -1 to 1. The end of the drag puts
/// the knob home and axis back to zero.
/// </summary>
public class ControladorDeJuegoJoystick : MonoBehaviour,
	IDragHandler,
	IEndDragHandler
{
	public Transform palanca;
	public float radio = 100f;
	Vector2 Axis;

	public Vector2 axis{
		get{ return Axis; }
	}

	public void OnDrag(PointerEventData point)
	{
		// Home is the stick's own position, which the layout may have moved.
		Vector2 desplazamiento = point.position - (Vector2)transform.position;
		if (desplazamiento.magnitude > radio) {
			desplazamiento = desplazamiento.normalized * radio;
		}
		palanca.position = transform.position + (Vector3)desplazamiento;
		Axis = desplazamiento / radio;
	}


	public void OnEndDrag(PointerEventData point)
	{
		palanca.position = transform.position;
		Axis = Vector2.zero;
	}
}
