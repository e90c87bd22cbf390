/*
 * Moves the camera and player together along a forward-upward track on key or slider input. The
 * camera also follows the player's sideways moves and lengthens its far clip distance as it
 * advances. Start caches the sound machine, the Controlador on the Slider object and the player's
 * start position, then aims at direccioncamara. Update re-aims after every move, and
 * EstadoJuego.vida gates the sideways follow.
 */
using UnityEngine;

public class movimientoCamara : MonoBehaviour {
    public GameObject player;
    Vector3 ultimaPosicion;
    public GameObject direccioncamara;
    Vector3 objetodireccion;
    Controlador control;
    Camera camara;
    MaquinaSonido sonido;

	// Use this for initialization
	void Start () {
        sonido=GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
         ultimaPosicion=player.transform.position;
        control=GameObject.Find("Slider").GetComponent<Controlador>();    
        objetodireccion=direccioncamara.transform.position;
        transform.LookAt(objetodireccion);
        camara=GetComponent<Camera>();
        
	}
	
	// Update is called once per frame
	void Update () {
    
        if(Input.GetKey(KeyCode.Z) || control.axis.y > 0 ){
            // Each held frame moves both by (0,0.5,1) and raises the aim point by 0.275, only
            // while camera z is under 40. The sound is requested on every such frame.
            if(transform.position.z<40){
                sonido.Sonido("ship2");
                    transform.position=transform.position+new Vector3(0, 0.5f,1); 
                    player.transform.position= player.transform.position+new Vector3(0, 0.5f,1);
                    direccioncamara.transform.position=direccioncamara.transform.position+new Vector3(0,0.275f,0); 

                    transform.LookAt(direccioncamara.transform.position);
                
            }
        }

        if(Input.GetKey(KeyCode.X) || control.axis.y < 0){
           // Mirrors the forward move and stops once camera z reaches −12 or lower.
           if(transform.position.z>-12){
            sonido.Sonido("ship2");
                transform.position=transform.position+new Vector3(0, -0.5f,-1); 
                player.transform.position= player.transform.position+new Vector3(0, -0.5f,-1);
                direccioncamara.transform.position=direccioncamara.transform.position+new Vector3(0,-0.275f,0); 

                transform.LookAt(direccioncamara.transform.position);

            }
        }

        if(EstadoJuego.estadoJuego.vida==1){
            // Follows only while vida is exactly 1. ultimaPosicion is refreshed only here, so x
            // movement made at other times is caught up in one step. Example: a player x change
            // from 3 to 5 moves the camera x by 2.
            if(player.transform.position.x!=ultimaPosicion.x){

                float movimiento = player.transform.position.x-ultimaPosicion.x; 
                    transform.position = transform.position + new Vector3(movimiento,0,0);    
                ultimaPosicion=player.transform.position;
                transform.LookAt(direccioncamara.transform.position);
            }
        }

        // Far clip: up to z 10 gives 200, up to 20 gives 300, up to 35 gives 450, up to 45 gives
        // 550. Outside −20 to 45 it keeps its last value.
        if(transform.position.z>-20 && transform.position.z<=10){
            camara.farClipPlane=200;
        }
        else if(transform.position.z>10 && transform.position.z<=20){
            camara.farClipPlane=300;
        }
        else if(transform.position.z>20 && transform.position.z<=35){
            camara.farClipPlane=450;
        }
        else if(transform.position.z>35 && transform.position.z<=45){
            camara.farClipPlane=550;
        }
    }
}
