/*
 * Exposes a slider as a vertical drag axis: each drag copies the slider value into Axis.y, and
 * releasing resets both to zero, so isMoving turns false.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Controlador : MonoBehaviour,
	IDragHandler,
	IEndDragHandler
{
	public Slider numero;
	Vector2 Axis;
	Vector3 PosInicial;

	public Vector2 axis{
		get{ return Axis; }
	}
	public float Vertical{
		get{ return Axis.y; }
	}
	public bool isMoving{
		get{ return Axis != Vector2.zero; }
	}

	void Start()
	{
		numero = GetComponent<Slider> ();
	}

	void Update()
	{
	}

	public void OnDrag(PointerEventData point)
	{
		Axis.y = numero.value;
	}


	public void OnEndDrag(PointerEventData point)
	{
		numero.value = 0;
		Axis.y = 0;
	}
}
