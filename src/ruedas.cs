/*
 * Spins a prize wheel. funcion1 picks a random turn count and calls funcion01, which turns Frente
 * a quarter turn per call and reschedules itself with Invoke at slowing intervals. When the count
 * is reached, the count alone decides which weapon stocks in EstadoJuego grow, and the message,
 * the textos panel and a sound announce it. posicion01 carries the wheel position from one spin to
 * the next.
 */
using UnityEngine;
using UnityEngine.UI;
public class ruedas : MonoBehaviour {
    public Transform Frente;
    public int vueltas;
    public int contador;
    public float posicion01;
    public float posicion02;

    public GameObject textos;
    public Text info;

    MaquinaSonido sonido;
    

	// Use this for initialization
	void Start () {
        sonido=GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //funcion para girar la rueda
    void funcion01(){
        // The angle is taken from posicion01 before it advances 0→1→2→3→0, so each call turns 90°
        // past the last. Example: from posicion01 0, a 97-turn spin ends at 0° and leaves
        // posicion01 at 1.
        if(posicion01==0){
            posicion02=0;
        }
        else if(posicion01==1){
            posicion02=90;
        }
        else if(posicion01==2){
            posicion02=180; 
        }
        else if(posicion01==3){
            posicion02=270;  
        }
                    
        if(posicion01<3){
            posicion01=posicion01+1;
        }                        
        else{
            posicion01=0;
        }
                               

            Frente.transform.rotation=Quaternion.Euler(new Vector3(0,0,posicion02));    
            contador=contador+1;

           
        // Delays grow with the count: 0.05 s up to 79, 0.2 s for 80–89, 0.4 s for 90–94 and 0.5 s
        // after that. A 96-turn spin takes 79×0.05 + 10×0.2 + 5×0.4 + 0.5 = 8.45 s.
        if(contador<vueltas){
            if(contador<80){
                Invoke("funcion01",0.05f);
                }
            else if(contador>=80 && contador <90){
                Invoke("funcion01",0.2f);
            }
            else if(contador>= 90 && contador <95){
              Invoke("funcion01",0.4f);
            }
            else if(contador>=95 && contador <vueltas){
                Invoke("funcion01",0.5f);
            }
        }
        // The prize is keyed to vueltas and given only on the final call. 96 gives 3 Laser4, 97
        // gives 5 Laser2, 3 Laser3 and 2 Laser4, 98 gives 5 Laser2, and 99 gives 5 Laser3. Each
        // prize sets guardar.
        if(vueltas == 96 && contador==vueltas){
            EstadoJuego.estadoJuego.Laser4+=3;
            info.text="YOU EARNED 3 MISSILES TYPE 2";
            textos.SetActive(true);
            EstadoJuego.estadoJuego.guardar=1;
            sonido.Sonido("seleccionar");
        }
        else if(vueltas == 97 && contador==vueltas){
            EstadoJuego.estadoJuego.Laser2+=5;
            EstadoJuego.estadoJuego.Laser3+=3;
            EstadoJuego.estadoJuego.Laser4+=2; 
            info.text="YOU EARNED 2 MISSILES TYPE 2 \n5 SHOOT LASER TYPE 2 \nAND 3 MISSILES TYPE 1";
            EstadoJuego.estadoJuego.guardar=1;
            sonido.Sonido("seleccionar");
            textos.SetActive(true);
        }
        else if(vueltas == 98 && contador==vueltas){
            EstadoJuego.estadoJuego.Laser2+=5;
            info.text="YOU EARNED 5 LASER TYPE 2";
            textos.SetActive(true);
            EstadoJuego.estadoJuego.guardar=1;
            sonido.Sonido("seleccionar");
        }
        else if(vueltas == 99 && contador==vueltas){
            EstadoJuego.estadoJuego.Laser3+=5;
            info.text="YOU EARNED 5 MISSILES TYPE 1";
            textos.SetActive(true);
            EstadoJuego.estadoJuego.guardar=1;
            sonido.Sonido("seleccionar");
        }
        
    }
    public void funcion1(){
        // Random.Range with ints excludes the upper bound, so vueltas is 96 to 99. contador starts
        // from 0 on each spin.
        vueltas= Random.Range(96,100);
        contador=0;
        funcion01();
    }
}
