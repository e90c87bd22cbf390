/*
 * Drives one guided meteor with 300 health. It steers through four z bands toward waypoints around
 * objetivo, traces its path with a LineRenderer and is destroyed by bounds, rotation change, game
 * over, hits or ground contact. Start counts and names it, then schedules angulos (0.1 s,
 * steering) and asiganrvalor (1 s, rotation baseline). FixedUpdate pushes toward each new aim
 * computed by calculosdedistanciayangulo, scaled by 57.2957764. Trigger hits update vida, the
 * score and the health bar, a collision with a non-Meteoro object plays the kill animation, and
 * borra pays 100 points.
 */
using UnityEngine;
using UnityEngine.UI;

public class meteoroPequenoMediano2 : MonoBehaviour {
    
    public float angulox;
    public float anguloy;
    public float anguloz;
    float rotx;
    float roty;
    float rotz;
    bool cambio;
    float ultimoangulox;
    Rigidbody rigido;
    Animator animar;
    public GameObject fondo;
    public GameObject frente;
    /// <summary>
    /// Health out of 300. The bar formula divides by the same 300.
    /// </summary>
    float vida=300;
    float tamañodesminucion;
    public float velocidad;
    public Vector3 objetivo;
    LineRenderer dibujar;
    bool guiado;
    bool explotado;
    bool puntuado;
    /// <summary>
    /// Bands passed so far, 0 to 3. It gates each FixedUpdate band and indexes the trail vertex
    /// Update moves.
    /// </summary>
    int cambios;
    MaquinaSonido sonido;

    // Use this for initialization
    void Start () {
        sonido=GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
        rigido=GetComponent<Rigidbody>();
        dibujar=GetComponent<LineRenderer>();
        animar=GetComponent<Animator>();
        EstadoJuego.estadoJuego.meteoro+=1;
        // The counter is shared by all meteor classes shown, so the suffix is the spawn order.
        name="meteoro00"+EstadoJuego.estadoJuego.meteoro;
        Invoke("angulos",0.1f);
        Invoke("asiganrvalor",1f);
        // Vertex 0 is the spawn point. At least six positions are needed for index 5.
        dibujar.SetPosition(0,transform.position);
        dibujar.material.color=Color.white;
       AnimationCurve ancho=dibujar.widthCurve;
       ancho.AddKey(0,0.5f);
       // The trail width is 0.5 at curve times 0 and 5.
       ancho.AddKey(5,0.5f);
       dibujar.widthCurve=ancho;
    }

    void FixedUpdate () {

       // The four bands run in order as z falls, aiming at objetivo+25, −25, +25 on x and then at
       // objetivo.
       if(transform.position.z<100&&transform.position.z>75&&cambios==0&&guiado){
           cambios+=1;
           Vector3 objetivos=objetivo+new Vector3(25,0,0);
           calculosdedistanciayangulo(transform.position,objetivos);
            // The new turning point fills vertex 1, and later vertices are moved onto it.
            dibujar.SetPosition(1,transform.position);
            dibujar.SetPosition(2,transform.position);
            dibujar.SetPosition(3,transform.position);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
        }
        if(transform.position.z<75&&transform.position.z>50&&cambios==1){
            cambios+=1;
            Vector3 objetivos=objetivo+new Vector3(-25,0,0);
            calculosdedistanciayangulo(transform.position,objetivos);
            dibujar.SetPosition(2,transform.position);
            dibujar.SetPosition(3,transform.position);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
        }
        if(transform.position.z<50&&transform.position.z>25&&cambios==2){
           cambios+=1;
           Vector3 objetivos=objetivo+new Vector3(25,0,0);
            calculosdedistanciayangulo(transform.position,objetivos);
            dibujar.SetPosition(3,transform.position);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position); 
        }
        // cambios stays 3, so the aim toward objetivo is recomputed on each step between z 25 and
        // 0.
        if(transform.position.z<25&&transform.position.z>0&&cambios==3){
            Vector3 objetivos=objetivo;
            calculosdedistanciayangulo(transform.position,objetivos);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
        }

        // The negated aim points toward the target. Example: from (0,0,90) toward (25,0,0), the
        // force is about (15.33,0,-55.21).
        if(ultimoangulox!=angulox&&guiado){  
        rigido.AddForce(-1*new Vector3(angulox,anguloy,anguloz));
        ultimoangulox=angulox;
        }
    }

    void Update(){

         // Keeps vertex cambios+1 (1 to 4) on the meteor.
         dibujar.SetPosition(cambios+1,transform.position);
        // Outside ±150 in x or y, or z from −10 to 150, the meteor is destroyed at once without
        // score.
        if(transform.position.x<-150 || transform.position.x>150 || transform.position.y<-150 || transform.position.y>150 || transform.position.z<-10 || transform.position.z>150){
            Destroy(gameObject);
        }

        // The first change to the quaternion sampled at 1 s starts a one-second delayed destroy
        // with sound.
        if((rotx!=transform.rotation.x || roty!=transform.rotation.y || rotz!=transform.rotation.z)&&cambio){
            cambio=false;
            Destroy(gameObject,1);
            rigido.AddExplosionForce(4,transform.position,4);
            sonido.Sonido("explocion2");
        }

       // A game-over state (vida 0) triggers this once, through explotado.
       if(EstadoJuego.estadoJuego.vida==0&&!explotado){
           explotado=true;
           Destroy(gameObject,2);
          rigido.AddExplosionForce(4,transform.position,4);
          sonido.Sonido("explocion2");
       }
    }


    public void OnCollisionEnter(Collision other){
        // Any contact with an object not tagged Meteoro plays the kill animation directly. It
        // leaves vida and puntuado unchanged.
        if(other.gameObject.tag != "Meteoro"){
        animar.Play("BorrarCuadrado");

        }

    }
    

    
    void OnTriggerEnter(Collider coll){
        // 25 per Laser and 50 per Misil, so 12 lasers or 6 missiles empty 300.
        if(coll.gameObject.name =="Laser(Clone)"){
            vida-=25;
        }
        if(coll.gameObject.name=="Misil(Clone)"){
            vida-=50;
        }


        // This hit path scores 175 immediately, once per meteor, and schedules destruction in 3 s.
        if(coll.gameObject.name == "misil 1(Clone)"||coll.tag == "laser"){
            // Once untagged, the same collider no longer matches the "laser" tag test.
            coll.tag ="Untagged";
            EstadoJuego.estadoJuego.punuacion+=puntuado?0:175;
            puntuado=true;
            EstadoJuego.estadoJuego.guardar=1;
            Destroy(gameObject,3);
            rigido.AddExplosionForce(4,transform.position,4);
        }

        // Empties health, so the kill check below fires on this same trigger.
        if(coll.gameObject.name == "Misil2(Clone)" || coll.tag == "laser1"){
            vida=0;
        }
         // At zero health "BorrarCuadrado" plays, unless the meteor has scored already; borra() then
         // adds 100 points.
         if(vida<=0&&!puntuado){
            puntuado=true;
            animar.Play("BorrarCuadrado");
        }
        // Ground contact with tierra destroys the meteor at once.
        if(coll.gameObject.name=="tierra"){
            Destroy(gameObject);
        } 
        // Frente width comes to fondo width × vida/300, with its centre shifted left by half the
        // lost width. Example: fondo 3 and vida 200 give frente 2 wide and an offset of 0.5.
        tamañodesminucion=fondo.transform.localScale.x-fondo.transform.localScale.x*vida/300;
        frente.transform.localScale=new Vector3(fondo.transform.localScale.x-tamañodesminucion,frente.transform.localScale.y,frente.transform.localScale.z);
        float valorseparacion=(fondo.transform.localScale.x-frente.transform.localScale.x)/2; 
        frente.transform.position=new Vector3(fondo.transform.position.x-valorseparacion,fondo.transform.position.y,fondo.transform.position.z);

    }

    public void borra(){
        // Kill reward for this class: 100 points, then an immediate destroy.
        EstadoJuego.estadoJuego.punuacion+=100;  
        EstadoJuego.estadoJuego.guardar=1;
        Destroy(gameObject);
    }

   void calculosdedistanciayangulo(Vector3 puntoA, Vector3 puntoB)
    {

        //calculos de distacia entre la posicion de origen y el objetivo

        Vector3 calculosdedistancia = new Vector3((puntoA.x - puntoB.x),(puntoA.y - puntoB.y),(puntoA.z - puntoB.z));
        float distancia = (calculosdedistancia.x * calculosdedistancia.x + calculosdedistancia.y * calculosdedistancia.y + calculosdedistancia.z * calculosdedistancia.z);
        float vectordistancia = (Mathf.Sqrt(distancia));



        // calculos angulo de origen a objetivo

       float dimeladistanciaenx = (calculosdedistancia.x) / vectordistancia;
       float dimeladistanciaeny = (calculosdedistancia.y) / vectordistancia;
       float dimeladistanciaenz = (calculosdedistancia.z) / vectordistancia;

        // Each unit component is scaled by 57.2957764, so the push has length of about 57.3.
        angulox = dimeladistanciaenx*57.2957764f;
        anguloy = dimeladistanciaeny*57.2957764f;
        anguloz = dimeladistanciaenz*57.2957764f;

    }
    void asiganrvalor(){
        // The x, y and z of the rotation quaternion at 1 s become the baseline for Update.
        rotx=transform.rotation.x;
        roty=transform.rotation.y;
        rotz=transform.rotation.z;

       cambio=true;
    }

    void angulos(){
        guiado=true;
    }



}
