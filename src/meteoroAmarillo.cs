/*
 * Drives one guided meteor. It pushes a Rigidbody toward a zigzag of waypoints around objetivo as
 * it crosses z bands, and a LineRenderer traces the path. Trigger hits lower health and award
 * score, and several paths destroy the object. Start counts the meteor in the shared EstadoJuego
 * and schedules two timers: angulos at 0.1 s and asiganrvalor at 1 s, which arms the
 * rotation-change explosion. FixedUpdate aims with calculosdedistanciayangulo and pushes once per
 * change of aim, while Update moves the trail's live end and checks bounds, rotation and game
 * over. OnTriggerEnter keeps vida, the score and the fondo/frente health bar in step, and borra
 * adds the kill reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class meteoroAmarillo : MonoBehaviour {
    
    public float angulox;
    public float anguloy;
    public float anguloz;
    float rotx;
    float roty;
    float rotz;
    bool cambio;
    Animator animar;
    Rigidbody rigido;
    LineRenderer dibujar;
    /// <summary>
    /// Bands passed so far, 0 to 3. It lets each FixedUpdate band run only in order and picks which
    /// trail vertex Update moves.
    /// </summary>
    int cambios;
    /// <summary>
    /// The x component of the last aim that was pushed. FixedUpdate applies a force only when
    /// angulox differs from it.
    /// </summary>
    float ultimoangulox;
    public GameObject fondo;
    public GameObject frente;
    /// <summary>
    /// Health out of 500. The bar formula in OnTriggerEnter divides by the same 500, so the two
    /// must change together.
    /// </summary>
    float vida=500;
    float tamañodesminucion;
    public float velocidad;
    public Vector3 objetivo;
    bool guiado;
    /// <summary>
    /// Keeps the game-over explosion and its sound to a single run.
    /// </summary>
    bool explotado;
    /// <summary>
    /// Shared by both scoring paths, so one meteor can score only once.
    /// </summary>
    bool puntuado;
    MaquinaSonido sonido;


    // Use this for initialization
    void Start () {
        sonido=GameObject.Find("MaquinaSonidos").GetComponent<MaquinaSonido>();
        rigido=GetComponent<Rigidbody>();
        animar=GetComponent<Animator>();
        dibujar=GetComponent<LineRenderer>();
        EstadoJuego.estadoJuego.meteoro+=1;
        // The counter is shared by every meteor class shown, so names run meteoro001, meteoro002
        // and so on in spawn order.
        name="meteoro00"+EstadoJuego.estadoJuego.meteoro;
        // guiado gates steering; FixedUpdate ignores the first z band until 0.1 s after spawn.
        Invoke("angulos",0.1f);
        Invoke("asiganrvalor",1f);
        // Vertex 0 stays at the spawn point. The renderer needs at least six positions, because
        // FixedUpdate writes index 5.
        dibujar.SetPosition(0,transform.position);
        dibujar.material.color=Color.white;
       // The curve is read, given width 0.5 at times 0 and 10, and then assigned back to the
       // renderer.
       AnimationCurve ancho=dibujar.widthCurve;
       ancho.AddKey(0,0.5f);
       ancho.AddKey(10,0.5f);
       dibujar.widthCurve=ancho;
    }

    void FixedUpdate () {
        // The x target alternates: objetivo+25, objetivo−25, objetivo+25, then objetivo itself,
        // which makes a zigzag as z falls.
        if(transform.position.z<100&&transform.position.z>75&&cambios==0&&guiado){
           cambios+=1;
           Vector3 objetivos=objetivo+new Vector3(25,0,0);
            calculosdedistanciayangulo(transform.position,objetivos);
            // Vertex 1 marks this turning point, and every later vertex is moved onto it so none
            // keeps an older position.
            dibujar.SetPosition(1,transform.position);
            dibujar.SetPosition(2,transform.position);
            dibujar.SetPosition(3,transform.position);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
        }
        // No guiado check here: once cambios is 1, guiado is already true.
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
        if(transform.position.z<25&&transform.position.z>0&&cambios==3){
            // cambios stays at 3 here, so this band reruns on every physics step while z is
            // between 0 and 25, re-aiming at objetivo.
            Vector3 objetivos=objetivo;
            calculosdedistanciayangulo(transform.position,objetivos);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
            dibujar.SetPosition(4,transform.position);
            dibujar.SetPosition(5,transform.position);
        }

        // The force is the negated angulo vector, which points from the meteor to the target.
        // Example: at (0,0,90) with objetivo (0,0,0), the target is (25,0,0) and the difference is
        // (-25,0,90), length about 93.4. That gives angulo about (-15.33,0,55.21) and a force
        // about (15.33,0,-55.21).
        if(ultimoangulox!=angulox&&guiado){  
        rigido.AddForce(-1*new Vector3(angulox,anguloy,anguloz));
        ultimoangulox=angulox;
        }
    }

    void Update(){
        // Keeps the vertex after the last turning point on the meteor, at index 1 to 4, so the
        // trail grows from there.
        dibujar.SetPosition(cambios+1,transform.position);
        // Outside x or y of ±150, or z of −10 to 150, the meteor is removed at once with no score.
        if(transform.position.x<-150 || transform.position.x>150 || transform.position.y<-150 || transform.position.y>150 || transform.position.z<-10 || transform.position.z>150){
            Destroy(gameObject);
        }

        // Compares quaternion components, not Euler angles; only active after asiganrvalor sets
        // cambio, and the first change clears it, so the meteor explodes once.
        if((rotx!=transform.rotation.x || roty!=transform.rotation.y || rotz!=transform.rotation.z)&&cambio){
            cambio=false;
            Destroy(gameObject,1);
            rigido.AddExplosionForce(4,transform.position,4);
            sonido.Sonido("explocion2");
        }

        // A game-over state (vida 0) explodes this meteor after a 2 s delay.
        if(EstadoJuego.estadoJuego.vida==0&&!explotado){
            explotado=true;
            Destroy(gameObject,2);
            rigido.AddExplosionForce(4,transform.position,4);
            sonido.Sonido("explocion2");
        }
    }


    public void OnCollisionEnter(Collision other){

    }
    
    void OnTriggerEnter(Collider coll){
        // Hits are matched by the clone's name: Laser costs 25 and Misil 50, so 20 lasers or 10
        // missiles empty the 500.
        if(coll.gameObject.name =="Laser(Clone)"){
            vida-=25;
        }
        if(coll.gameObject.name=="Misil(Clone)"){
            vida-=50;
        }


        if(coll.gameObject.name == "misil 1(Clone)"||coll.tag == "laser"){
            // Later triggers with this collider no longer pass the "laser" tag test.
            coll.tag ="Untagged";
            // These hits award 175 points at once, unless the meteor has scored already, and destroy
            // it after 3 s, with no health check.
            EstadoJuego.estadoJuego.punuacion+=puntuado?0:175;
            puntuado=true;
            EstadoJuego.estadoJuego.guardar=1;
            Destroy(gameObject,3);
            rigido.AddExplosionForce(4,transform.position,4);
        }

        // Health drops to zero at once, so the check below fires on this same trigger.
        if(coll.gameObject.name == "Misil2(Clone)" || coll.tag == "laser1"){
            vida=0;
        }
         // The "borrar" animation runs at zero health, unless the meteor has scored already; borra()
         // awards the kill points.
         if(vida<=0&&!puntuado){
            puntuado=true;
            animar.Play("borrar");
        }
        // Touching the object named tierra removes the meteor immediately, with no score.
        if(coll.gameObject.name=="tierra"){
            Destroy(gameObject);
        } 
        // This reduces to frente width = fondo width × vida/500, with frente's centre moved left
        // by half the lost width. Example: fondo 2 wide and vida 250 give tamañodesminucion 1,
        // frente 1 wide and an offset of 0.5. It runs on every trigger.
        tamañodesminucion=fondo.transform.localScale.x-fondo.transform.localScale.x*vida/500;
        frente.transform.localScale=new Vector3(fondo.transform.localScale.x-tamañodesminucion,frente.transform.localScale.y,frente.transform.localScale.z);
        float valorseparacion=(fondo.transform.localScale.x-frente.transform.localScale.x)/2; 
        frente.transform.position=new Vector3(fondo.transform.position.x-valorseparacion,fondo.transform.position.y,fondo.transform.position.z);

    }

    public void borra(){
        // The kill reward for this class is 200 points, followed by an immediate destroy.
        EstadoJuego.estadoJuego.punuacion+=200; 
        EstadoJuego.estadoJuego.guardar=1;
        Destroy(gameObject);
    }

    void asiganrvalor(){
        // The baseline for the rotation check in Update is sampled 1 s after spawn.
        rotx=transform.rotation.x;
        roty=transform.rotation.y;
        rotz=transform.rotation.z;
        // Syncing here means an aim change made before this call is not pushed.
        ultimoangulox=angulox;

      cambio=true;

    }

    /// <summary>
    /// Sets angulo x/y/z to the unit vector from puntoB to puntoA times 57.2957764. Equal points
    /// give a zero distance and NaN components.
    /// </summary>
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

        angulox = dimeladistanciaenx*57.2957764f;
        anguloy = dimeladistanciaeny*57.2957764f;
        anguloz = dimeladistanciaenz*57.2957764f;

    }

    void angulos(){
        guiado=true;
    }


}
