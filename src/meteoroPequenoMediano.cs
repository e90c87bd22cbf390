/*
 * Drives one guided meteor with 400 health, using the same band-by-band waypoint steering, trail,
 * scoring and destruction paths as the other meteor classes. Start counts and names it, enables
 * steering after 0.1 s and arms the rotation-change explosion only after 3 s. FixedUpdate aims
 * with calculosdedistanciayangulo, which here keeps an unscaled unit vector, so each push has
 * length 1. Collisions with non-Meteoro objects add an explosion force. OnTriggerEnter applies
 * damage, scoring and the fondo/frente health bar, and borra gives the 150-point kill reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class meteoroPequenoMediano : MonoBehaviour {
    
    public float angulox;
    public float anguloy;
    public float anguloz;
    float rotx;
    float roty;
    float rotz;
    bool cambio;
    /// <summary>
    /// Bands passed, 0 to 3. It orders the bands and picks the trail vertex Update moves.
    /// </summary>
    int cambios;
    /// <summary>
    /// The last x aim that was pushed. A new force is applied only when angulox differs.
    /// </summary>
    float ultimoangulox;
    Rigidbody rigido;
    Animator animar;
    public GameObject fondo;
    public GameObject frente;
    /// <summary>
    /// Health out of 400. The bar formula divides by the same constant.
    /// </summary>
    float vida=400;
    float tamañodesminucion;
    public float velocidad;
    public Vector3 objetivo;
    MaquinaSonido sonido;
    LineRenderer dibujar;
    bool guiado;
    bool explotado;
    /// <summary>
    /// One score per meteor, shared by the 175-point hit and the kill animation path.
    /// </summary>
    bool puntuado;

    // Use this for initialization
    void Start () {
        sonido=GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
        dibujar=GetComponent<LineRenderer>();
        rigido=GetComponent<Rigidbody>();
        animar=GetComponent<Animator>();
        EstadoJuego.estadoJuego.meteoro+=1;
        // Uses the counter shared with the other meteor classes, so the name shows the spawn
        // order.
        name="meteoro00"+EstadoJuego.estadoJuego.meteoro;
        Invoke("angulos",0.1f);
        // At 3 s after spawn, rotation changes before that moment never set off the explosion.
        Invoke("asiganrvalor",3);
        // Vertex 0 is the spawn point. The renderer needs at least six positions for the writes
        // below.
        dibujar.SetPosition(0,transform.position);
        dibujar.material.color=Color.white;
       AnimationCurve ancho=dibujar.widthCurve;
       ancho.AddKey(0,0.5f);
       // Width 0.5 at curve times 0 and 5.
       ancho.AddKey(5,0.5f);
       dibujar.widthCurve=ancho;
    }

    void FixedUpdate () {
        // Waypoints alternate objetivo+25, objetivo−25, objetivo+25 on x, then objetivo itself,
        // one per 25-unit z band.
        if(transform.position.z<100&&transform.position.z>75&&cambios==0&&guiado){
           cambios+=1;
           Vector3 objetivos=objetivo+new Vector3(25,0,0);
            calculosdedistanciayangulo(transform.position,objetivos);
            // The turning point goes into vertex 1, and every later vertex is moved onto it.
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
        // cambios is not raised here, so the aim is recomputed on every step between z 25 and 0.
        if(transform.position.z<25&&transform.position.z>0&&cambios==3){
            Vector3 objetivos=objetivo;
            calculosdedistanciayangulo(transform.position,objetivos);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
        }

        // The negated vector points at the target with length 1. Example: from (0,0,90) toward
        // (25,0,0), the force is about (0.268,0,-0.964).
        if(ultimoangulox!=angulox&&guiado){  
        rigido.AddForce(-1*new Vector3(angulox,anguloy,anguloz));
        ultimoangulox=angulox;
        }
    }

    void Update(){
        // The vertex after the last turning point follows the meteor.
        dibujar.SetPosition(cambios+1,transform.position);
        // Leaving the ±150 x/y box or the −10 to 150 z range destroys it at once without score.
        if(transform.position.x<-150 || transform.position.x>150 || transform.position.y<-150 || transform.position.y>150 || transform.position.z<-10 || transform.position.z>150){
            Destroy(gameObject);
        }

        // Active only after asiganrvalor; the first rotation change then sets off the explosion.
        if((rotx!=transform.rotation.x || roty!=transform.rotation.y || rotz!=transform.rotation.z)&&cambio){
            cambio=false;
            Destroy(gameObject,1);
            rigido.AddExplosionForce(4,transform.position,4);
            sonido.Sonido("explocion2");
        }

        // Game over (vida 0) starts one delayed 2 s destroy with sound.
        if(EstadoJuego.estadoJuego.vida==0&&!explotado){
           explotado=true;
           Destroy(gameObject,2);
          rigido.AddExplosionForce(4,transform.position,4);
          sonido.Sonido("explocion2");
       }
    }


    public void OnCollisionEnter(Collision other){
        // Meteor-to-meteor contacts are skipped. Anything else adds an explosion force of 4,
        // radius 4, at the meteor's own position.
        if(other.gameObject.tag!="Meteoro"){
         rigido.AddExplosionForce(4,transform.position,4);
        }

    }

    public void OnParticleCollision(GameObject Other){

        }
    
    void OnTriggerEnter(Collider coll){
        // 25 per Laser and 50 per Misil, so 16 lasers or 8 missiles empty 400.
        if(coll.gameObject.name =="Laser(Clone)"){
            vida-=25;
        }
        if(coll.gameObject.name=="Misil(Clone)"){
            vida-=50;
        }

        if(coll.gameObject.name == "misil 1(Clone)"||coll.tag == "laser"){
            // The collider loses the "laser" tag, so later triggers with it skip this tag test.
            coll.tag ="Untagged";
            EstadoJuego.estadoJuego.punuacion+=puntuado?0:175;
            puntuado=true;
            // Sets EstadoJuego's guardar flag after the score change.
            EstadoJuego.estadoJuego.guardar=1;
            Destroy(gameObject,3);
            // This hit path scores 175 immediately, regardless of remaining health, once per meteor.
            rigido.AddExplosionForce(4,transform.position,4);
        }

        // Empties health, so the animation check just below fires on this trigger.
        if(coll.gameObject.name == "Misil2(Clone)" || coll.tag == "laser1"){
            vida=0;
        }
         // "BorrarRedondo" plays once health is gone, unless the meteor has scored already; borra()
         // awards the 150 kill points.
         if(vida<=0&&!puntuado){
            puntuado=true;
            animar.Play("BorrarRedondo");
        }
        // The tierra object removes the meteor at once, with no points.
        if(coll.gameObject.name=="tierra"){
            Destroy(gameObject);
        } 
        // Frente width works out to fondo width × vida/400, with its centre shifted left by half
        // the lost width. Example: fondo 2 and vida 100 give frente 0.5 wide and an offset of
        // 0.75.
        tamañodesminucion=fondo.transform.localScale.x-fondo.transform.localScale.x*vida/400;
        frente.transform.localScale=new Vector3(fondo.transform.localScale.x-tamañodesminucion,frente.transform.localScale.y,frente.transform.localScale.z);
        float valorseparacion=(fondo.transform.localScale.x-frente.transform.localScale.x)/2; 
        frente.transform.position=new Vector3(fondo.transform.position.x-valorseparacion,fondo.transform.position.y,fondo.transform.position.z);

    }

    public void borra(){
        // Kill reward: 150 points, then an immediate destroy.
        EstadoJuego.estadoJuego.punuacion+=150; 
        EstadoJuego.estadoJuego.guardar=1;
        Destroy(gameObject);
    }

    void asiganrvalor(){
        // The rotation quaternion's x, y and z at 3 s become the baseline for the check in Update.
        rotx=transform.rotation.x;
        roty=transform.rotation.y;
        rotz=transform.rotation.z;

       cambio=true;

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

        // Stored unscaled, so the vector is a unit direction from the target to the meteor.
        angulox = dimeladistanciaenx;
        anguloy = dimeladistanciaeny;
        anguloz = dimeladistanciaenz;

    }

    void angulos(){
        guiado=true;
    }

}
