/*
 * Drives one player fighter in a touch-controlled duel: while its health is above zero, each frame
 * it refills energy, advances its per-action timers, walks toward the opponent and turns finished
 * touches into attacks, and once health reaches zero it plays the death animation. Taps cycle a
 * three-step combo, a rightward swipe fires an energy shot, an upward swipe starts a special, and
 * two still fingers raise a shield, each gated by boolean action flags and an energy check. Health
 * and energy are kept in step with the static bar values in barravida5, and the fighter exchanges
 * state with enemy5, game5 and movecamera5 through static fields. Collisions with named enemy
 * objects cancel attacks and deal damage, and when a fighter has lost, a two-second delay comes
 * before the next scene loads.
 */
using UnityEngine;
using FastControls;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Most actions follow one pattern: a bool flag starts the action, a float timer adds
/// Time.deltaTime in Update, an effect spawns once at a threshold behind a second bool, and the
/// flag and timer reset at a later threshold.
/// </summary>
public class controlador5 : MonoBehaviour
{

	/// <summary>
	/// Optional; when it is null in Awake, the button fields stay null.
	/// </summary>
	public FastControlsRenderer fastControlsRenderer;
    /// <summary>
    /// Legacy Animation component; its clips are crossfaded by name.
    /// </summary>
    public Animation anim;

    /// <summary>
    /// Three alternative views, and the code only ever leaves one active: camara2 normally, camera3
    /// during the special; camara1 is only ever switched off.
    /// </summary>
    public GameObject camara1;
    public GameObject camara2;
    public GameObject camera3;
    /// <summary>
    /// Prefabs spawned with Instantiate; the p-prefixed fields below hold the spawned copies so
    /// that the timers can destroy some of them later.
    /// </summary>
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    public GameObject scaido;
    public GameObject sla;
    public GameObject spoder3;
    public GameObject sla2;



    private GameObject psespada;
    private GameObject pspuño;
    private GameObject pspatada;
    private GameObject pspoder;
    private GameObject pspoder2;
    private GameObject pecubriendo;
    private GameObject pcaido;
    private GameObject psla;
    private GameObject pspoder3;
    private GameObject psla2;
    /// <summary>
    /// Screen position where the first touch began; it is compared with the end position to tell a
    /// tap from a swipe.
    /// </summary>
    private Vector2 PosicionInicial;
    /// <summary>
    /// Minimum vertical travel, in touch pixels, for a swipe; travel below both minimums counts as
    /// a tap.
    /// </summary>
    [SerializeField]
    private float SwipMinY;
    [SerializeField]
    private float SwipMinX;

    /// <summary>
    /// Next step of the tap combo: 1 plays Attack1, 2 plays Attack4, 3 plays Kick, then it goes
    /// back to 1.
    /// </summary>
    private int golpe=1;
    /// <summary>
    /// Copy of this fighter's x, written at the start of each living frame before any movement; it
    /// is also read here to decide sliding and running.
    /// </summary>
    public static float x=0;
    private bool ataque;
    private float tiempoataque;
    public static float y;
    public static float z;
    /// <summary>
    /// Health starts at 300; every change here is mirrored into barravida5.vida, and Update
    /// branches on whether it is still above zero.
    /// </summary>
    private float vida=300f;
    private int palomita;
    /// <summary>
    /// Energy is capped at 256 by the refill; every change here is mirrored into barravida5.vida3.
    /// </summary>
    private float poder =256f;
    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    private GameObject pSangrepokita;
    private GameObject pSangreMucha;
    private GameObject psangremaso;
    /// <summary>
    /// Hit stun from a punch collision; it blocks new actions for 0.3 s.
    /// </summary>
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    /// <summary>
    /// Knockdown from the beam or the opponent's special; it blocks new actions for 1.7 s.
    /// </summary>
    private bool caido;
    private bool corriendo;
    private bool cubriendo;
    /// <summary>
    /// Shield is up, so collisions are ignored. It is cleared by its 1 s timer or as soon as the
    /// two-finger hold stops.
    /// </summary>
    private bool cubrido;
    private float tiemposonidos;
    private float tiemposonidos2;
    private float tiemposonidos3;
    /// <summary>
    /// Each of these b-flags marks a spawned object waiting for its own 1 s timer to destroy it.
    /// </summary>
    private bool bsespada;
    private bool bspuño;
    private bool bpspoder;
    private float tiempopoder;
    private float tiempoperder;
    /// <summary>
    /// Set every frame once health is at or below zero; only Start resets it.
    /// </summary>
    public static bool perdio;
    /// <summary>
    /// Raised when the special's projectiles spawn. In this class only Start clears it, and it must
    /// be false before the special can start.
    /// </summary>
    public static bool pespecial;
    /// <summary>
    /// After the Kick, slah spawns sla once at 0.2 s, with sl preventing repeats, and re-arms after
    /// 1 s.
    /// </summary>
    private bool slah;
    private bool slah2;
    private float tiempogolpe;
    private float tiempogolpe2;
    private bool ataque2;
    private bool ataque3;
    private bool ataque4;
    private float tiempoa1;
    private float tiempoa2;
    private float tiempoa3;
    private float tiempoa4;
    private bool sl;
    private bool sl2;
    /// <summary>
    /// Backward slide. It starts true, so each round begins with a 1 s slide to the left.
    /// </summary>
    private bool bmover;
    private float tiempomover;
    /// <summary>
    /// Makes sure the knockdown effect spawns once per knockdown.
    /// </summary>
    private bool sncaido;
    /// <summary>
    /// True from the moment the special starts until its timer ends at 2.1 s.
    /// </summary>
    public static bool iespecial;



    /// <summary>
    /// Looked up by name in Awake, and null if the renderer is missing.
    /// </summary>
    private FastControls.Button mButtonA;
    private FastControls.Button mButtonB;
    private FastControls.Button mButtonC;
    private FastControls.Button mButtonD;
    private FastControls.Button mButtonE;
    private FastControls.Button mButtonF;

    /// <summary>
    /// Keeps the special's spawn and its cost to one per activation.
    /// </summary>
    bool ps2;
    private float tiempocubrio;
    /// <summary>
    /// Update runs the win branch every frame, so this keeps the win count from rising more than
    /// once per round.
    /// </summary>
    private bool ganado;
    /// <summary>
    /// Keeps the energy shot's spawn and its 50 cost to one per activation; a hit resets it.
    /// </summary>
    private bool poderlanzado;
    

    /// <summary>
    /// Resolves the six on-screen buttons once, before Start or any Update runs.
    /// </summary>
    void Awake()
    {
        if (this.fastControlsRenderer != null)
        {
            this.mButtonA = fastControlsRenderer.GetButtonByName("ButtonA");
            this.mButtonB = fastControlsRenderer.GetButtonByName("ButtonB");
            this.mButtonC = fastControlsRenderer.GetButtonByName("ButtonC");
            this.mButtonD = fastControlsRenderer.GetButtonByName("ButtonD");
            this.mButtonE = fastControlsRenderer.GetButtonByName("ButtonE");
            this.mButtonF = fastControlsRenderer.GetButtonByName("ButtonF");
        }
    }

    // Use this for initialization
    void Start()
    {
        // Resets every per-round flag, timer and shared bar value, because static fields keep
        // their values across scene loads.
        pespecial = false;
        // The round starts on the normal view, with only camara2 active.
        camera3.SetActive(false);
        camara1.SetActive(false);
        camara2.SetActive(true);
        iespecial=false;
        poderlanzado = false;
        ps2 = false;
        // Clears the result text that the end-of-round branches set before loading scene 10.
        game5.cadena = string.Empty;
        ganado = false;
        tiempocubrio = 0;
        sncaido = false;
        bmover = true;
        tiempomover = 0;
        tiempogolpe2 = 0;
        slah2 = false;
        sl2 = false;
        sl = false;
        ataque = false;
        ataque2 = false;
        ataque3 = false;
        ataque4 = false;
        pespecial = false;

        // The bars start in step with vida 300 and poder 256, which are set below.
        barravida5.vida = 300;
        barravida5.vida2 = 0;
        barravida5.vida3 = 256;
        barravida5.vidadec = 0;

        corriendo = false;
        golpe = 1;
        caido = false;
        golpeado = false;
        cubriendo = false;
        cubrido = false;
        tiempoperder = 0;
        vida = 300;
        poder = 256;
        tiemposonidos = 0;
        tiempopoder = 0;
        tiempocaido = 0;
        tiempogolpeado = 0;
        tiempoataque = 0;
        perdio = false;
    }

    // Update is called once per frame
    void Update()
    {

        // The living branch handles all input, timers and movement. Once vida is 0 or lower, only
        // the death branch runs.
        if (vida > 0)
        {
            // Once the opponent has lost, this fighter only plays Win and waits; no timers or
            // input are processed.
            if (enemy5.perdio)
            {
                anim.CrossFade("Win");
                if (!ganado)
                {
                    game5.palomitawarrio++;
                    ganado = true;
                }
                // If the count was 0 before this win, it becomes 1: after 2 s the round advances,
                // "YOU WIN" is stored and scene 10 loads. If it was 1, it becomes 2 and scene 5
                // loads after 2 s.
                if (game5.palomitawarrio > 1)
                {
                    // The timer adds Time.deltaTime, so the 2 s delay holds at any frame rate.
                    tiempoperder = tiempoperder + 1 * Time.deltaTime;

                    if (tiempoperder > 2)
                {
                    SceneManager.LoadScene(5);
                    tiempoperder = 0;
                }
                }
                else
                {
                    tiempoperder = tiempoperder + 1 * Time.deltaTime;

                    if (tiempoperder > 2)
                    {
                        game5.round++;
                        game5.cadena = "YOU WIN";
                        SceneManager.LoadScene(10);
                        tiempoperder = 0;
                    }
                }

            }
            else
            {
                if (poder < 256)
                {
                    tiempopoder = tiempopoder + 1 * Time.deltaTime;
                }

                // Energy refills 50 every 5 seconds while it is below 256, up to 256; the timer
                // only runs while it is below 256.
                if (tiempopoder > 5 && poder < 256)
                {
                    poder = poder + 50;

                    barravida5.vida3 = barravida5.vida3 + 50;

                    tiempopoder = 0;
                    // Clamp example: 230 + 50 = 280 is cut to 256, and the bar is set to 256
                    // directly so it stays in step.
                    if (poder > 256)
                    {
                        poder = 256;
                        barravida5.vida3 = 256;
                    }
                }

                // x is captured before this frame's slide or run, so the movement checks below use
                // the position at the start of the frame.
                x = transform.position.x;
                game5.xw = transform.position.x;

                // Destroys the object spawned by the special 1 s after it appeared.
                if (bspuño)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }
                // The shield lasts at most 1 s. While two fingers stay still, the check below
                // spawns a new shield as soon as this flag clears and charges 20 again, so a hold
                // of just over 2 s spawns three shields and costs 60.
                if (cubrido)
                {
                    tiempocubrio = tiempocubrio + 1 * Time.deltaTime;
                    if (tiempocubrio > 1)
                    {
                        cubrido = false;
                        tiempocubrio = 0;
                    }
                }

                // Destroys the swing object from Attack2, Attack4 or Kick 1 s after the swing.
                if (bsespada)
                {
                    tiemposonidos2 = tiemposonidos2 + 1 * Time.deltaTime;
                    if (tiemposonidos2 > 1)
                    {
                        Destroy(psespada);
                        bsespada = false;
                        tiemposonidos2 = 0;
                    }
                }
                if (slah2)
                {
                    tiempogolpe2 = tiempogolpe2 + 1 * Time.deltaTime;

                    if (tiempogolpe2 > .2 && sl2 == false)
                    {
                        psla2 = (GameObject)Instantiate(sla2, new Vector3(transform.position.x, transform.position.y + 2, -10), sla.transform.rotation);
                        sl = true;
                    }

                    if (tiempogolpe2 > 1)
                    {
                        tiempogolpe2 = 0;
                        slah2 = false;
                        sl2 = false;

                    }
                }

                // After the Kick, spawns sla once at 0.2 s; both flags reset at 1 s.
                if (slah)
                {
                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;

                    if (tiempogolpe > .2 && sl == false)
                    {
                        psla = (GameObject)Instantiate(sla, new Vector3(transform.position.x + .5f, transform.position.y + 1f, -10.5f), sla.transform.rotation);
                        sl = true;
                    }

                    if (tiempogolpe > 1)
                    {
                        tiempogolpe = 0;
                        slah = false;
                        sl = false;

                    }
                }

                // Destroys the energy shot's object 1 s after it appeared.
                if (bpspoder)
                {
                    tiemposonidos3 = tiemposonidos3 + 1 * Time.deltaTime;
                    if (tiemposonidos3 > 1)
                    {
                        Destroy(pspoder);
                        bpspoder = false;
                        tiemposonidos3 = 0;
                    }
                }

                // Takes the opponent's special as a one-time 35 damage and a knockdown, then
                // clears enemy5.pespecial so it counts once. Unlike the collisions below, this
                // does not check the shield.
                if (enemy5.pespecial)
                {
                    vida = vida - 35;

                    barravida5.vida = barravida5.vida - 35;

                    anim["Recover"].speed = 2f;
                    anim.CrossFade("Recover");
                    caido = true;
                    enemy5.pespecial = false;
                }
                // The slide moves 0.1 units per frame for 1 s, so the distance depends on frame
                // rate: about 6 units at 60 fps, with no further steps once x is at or below -11.
                if (bmover)
                {
                    tiempomover = tiempomover + 1 * Time.deltaTime;

                    if (x > -11.0f)
                    {
                        transform.position = new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z);
                    }

                    if (tiempomover > 1)
                    {
                        bmover = false;
                        tiempomover = 0;

                    }
                }
                // At 1.2 s the knockdown effect spawns once; at 1.7 s it is destroyed and the
                // state is cleared, including golpeado and enemy5.iespecial.
                if (caido)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;

                    if (tiempocaido > 1.2 && sncaido == false)
                    {
                        pcaido = (GameObject)Instantiate(scaido, new Vector3(transform.position.x + 2f, transform.position.y, -10), sespada.transform.rotation);
                        sncaido = true;
                    }

                    if (tiempocaido > 1.7)
                    {
                        enemy5.iespecial = false;
                        Destroy(pcaido);
                        caido = false;
                        golpeado = false;
                        tiempocaido = 0;
                        sncaido = false;
                    }
                }

                if (golpeado)
                {
                    tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;

                    if (tiempogolpeado > .3)
                    {
                        golpeado = false;
                        tiempogolpeado = 0;
                    }
                }

                // The energy shot spawns and takes its 50 cost at 0.6 s, after the Attack2 swing
                // has started; the action ends at 1 s.
                if (ataque2)
                {
                    tiempoa2 = tiempoa2 + 1 * Time.deltaTime;
                    if (tiempoa2 > .6 && poderlanzado == false)
                    {
                        pspoder = (GameObject)Instantiate(spoder, new Vector3(transform.position.x + 1f, transform.position.y + 1.1f, -10), spoder.transform.rotation);
                        bpspoder = true;
                        poder = poder - 50;
                        barravida5.vida3 = barravida5.vida3 - 50;
                        poderlanzado = true;
                    }
                    if (tiempoa2 > 1)
                    {
                        ataque2 = false;
                        tiempoa2 = 0;
                        poderlanzado = false;
                    }
                }
                // At 1.1 s the special spawns both projectiles, raises pespecial and takes 150
                // energy, so 200 drops to 50; at 2.1 s the action and iespecial end.
                if (ataque3)
                {
                    tiempoa3 = tiempoa3 + 1 * Time.deltaTime;
                    if (tiempoa3 > 1.1 && ps2 == false)
                    {
                        pspoder2 = (GameObject)Instantiate(spoder2, new Vector3(transform.position.x + 2.5f, transform.position.y, -10), spoder3.transform.rotation);
                        pspoder3 = (GameObject)Instantiate(spoder3, new Vector3(transform.position.x + 2.5f, transform.position.y, -10), spoder3.transform.rotation);
                        pespecial = true;
                        poder = poder - 150;
                        barravida5.vida3 = barravida5.vida3 - 150;
                        ps2 = true;
                    }
                    if (tiempoa3 > 2.1)
                    {
                        ataque3 = false;
                        tiempoa3 = 0;
                        ps2 = false;
                        iespecial = false;
                    }
                }

                // Attack4 blocks other actions for 1 s.
                if (ataque4)
                {
                    tiempoa4 = tiempoa4 + 1 * Time.deltaTime;
                    if (tiempoa4 > 1)
                    {
                        ataque4 = false;
                        tiempoa4 = 0;
                    }
                }

                // Attack1 and Kick share this flag and both last 0.7 s.
                if (ataque)
                {
                    tiempoataque = tiempoataque + 1 * Time.deltaTime;
                    if (tiempoataque > .7)
                    {
                        ataque = false;
                        tiempoataque = 0;
                    }
                }
                // The fighter approaches the enemy only when no action or stun is active. The idle
                // window is 1 unit wide, just left of game5.xe: with xe = 5 it stands idle for x
                // between 3 and 4; anywhere else it moves +0.1 in x per frame.
                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
                {
                    if (x > game5.xe - 2 && x < (game5.xe - 1))
                    {

                        anim.CrossFade("Idle");

                        // Reaching the window brings back the normal camera after a special and
                        // sets movecamera5.posicion.
                        camera3.SetActive(false);
                        camara1.SetActive(false);
                        camara2.SetActive(true);
                        movecamera5.posicion = true;
                        corriendo = false;

                    }
                    else
                    {

                        anim.CrossFade("Run");
                        transform.position = new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                }

                // Two stationary fingers mean shield. This is checked before the gesture logic,
                // and any other touch state drops the shield at once.
                if (Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Stationary && Input.GetTouch(1).phase == TouchPhase.Stationary)
                {
                    // Needs more than 20 energy and no shield already up; it costs 20.
                    if (cubrido == false && poder > 20)
                    {
                        game5.mensaje = "Escudo Activado";
                        pecubriendo = (GameObject)Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -10), ecubriendo.transform.rotation);
                        cubrido = true;
                        poder = poder - 20;
                        barravida5.vida3 = barravida5.vida3 - 20;
                    }


                }
                else { cubrido = false; }
                // Only the first touch is tracked, and a gesture is judged when it ends by
                // comparing its end position with where it began.
                if (Input.touchCount > 0)
                {
                    var touch = Input.touches[0];

                    if (touch.phase == TouchPhase.Began)
                    {
                        PosicionInicial = touch.position;
                    }

                    //Dedo fuera de la pantalla
                    if (touch.phase == TouchPhase.Ended)
                    {
                        // Vertical and horizontal travel are measured separately as absolute
                        // distances; the sign gives the direction.
                        var DragDistanceY = (new Vector3(0, touch.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude;
                        if (DragDistanceY > SwipMinY)
                        {
                            var DragDirection = Mathf.Sign(touch.position.y - PosicionInicial.y);
                            if (DragDirection > 0)
                            {
                                // The special needs poder above 150, which it later subtracts.
                                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false && poder > 150 && enemy5.iespecial == false && pespecial == false)
                                {
                                    // The special switches to camera3; the idle branch switches
                                    // back once the fighter is idle inside the window.
                                    camera3.SetActive(true);
                                    camara1.SetActive(false);
                                    camara2.SetActive(false);
                                    anim.CrossFade("Attack3");
                                    game5.mensaje = string.Empty;
                                    pspuño = (GameObject)Instantiate(spuño, new Vector3(transform.position.x + 2f, transform.position.y, -10f), sespada.transform.rotation);
                                    bspuño = true;
                                    // ataque3 also makes this fighter ignore collisions until the
                                    // special ends.
                                    iespecial = true;
                                    ataque3 = true;
                                }

                                // The message uses < 50, but the attack needs > 150. From 50 to 150,
                                // nothing happens and no message is shown.
                                if (poder < 50)
                                {
                                    game5.mensaje = "Low Energy for this Attack";

                                }
                            }
                        }

                        // The horizontal check runs even after an upward swipe, but the special
                        // sets ataque3, so Attack2 cannot also start from the same gesture.
                        // Leftward swipes do nothing.
                        var DragDistanceX = (new Vector3(touch.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;
                        if (DragDistanceX > SwipMinX)
                        {

                            var DragDirection = Mathf.Sign(touch.position.x - PosicionInicial.x);
                            if (DragDirection > 0)
                            {
                                // Starting needs more than 50 energy; the 50 cost is taken later,
                                // at 0.6 s.
                                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false && poder > 50)
                                {
                                    anim["Attack2"].speed = 2f;
                                    anim.CrossFade("Attack2");
                                    ataque2 = true;
                                    psespada = (GameObject)Instantiate(sespada, new Vector3(transform.position.x + 2f, transform.position.y, -10f), sespada.transform.rotation);
                                    bsespada = true;
                                    game5.mensaje = string.Empty;
                                }

                                // At exactly 50, neither the attack nor this message happens.
                                if (poder < 50)
                                {
                                    game5.mensaje = "Low Energy for this Attack";

                                }

                            }

                        }
                        // A tap means travel under both minimums; downward or leftward swipes past
                        // a minimum match no branch.
                        if (DragDistanceX < SwipMinX && DragDistanceY < SwipMinY)
                        {
                            // The three combo checks are separate ifs, not else-ifs, but each sets
                            // an action flag, so the next check fails in the same frame and one
                            // tap moves one step. Example: golpe 1 sets ataque, so the golpe 2
                            // check stays false until 0.7 s have passed and a new tap arrives.
                            if (golpe == 1 && ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
                            {
                                anim["Attack1"].speed = 2f;
                                game5.mensaje = string.Empty;
                                anim.CrossFade("Attack1");
                                ataque = true;
                                slah = false;
                                golpe = 2;

                            }
                            if (golpe == 2 && ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
                            {
                                anim["Attack4"].speed = 2f;
                                anim.CrossFade("Attack4");
                                ataque4 = true;
                                game5.mensaje = string.Empty;
                                golpe = 3;
                                psespada = (GameObject)Instantiate(sespada, new Vector3(transform.position.x + 2f, transform.position.y, -10f), sespada.transform.rotation);
                                bsespada = true;
                            }
                            // Kick wraps golpe back to 1 and arms slah for the delayed sla spawn.
                            if (golpe == 3 && ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
                            {
                                anim.CrossFade("Kick");
                                ataque = true;
                                golpe = 1;
                                psespada = (GameObject)Instantiate(sespada, new Vector3(transform.position.x + 2f, transform.position.y, -10f), sespada.transform.rotation);
                                bsespada = true;
                                slah = true;
                                game5.mensaje = string.Empty;
                            }
                        }


                    }
                }

            }
        }
        else
        {
            // Death branch: the scene changes here only if the opponent has also lost; after 2 s
            // the round advances and scene 10 loads.
            anim.CrossFade("Death");
            perdio = true;
            if (enemy5.perdio)
            {
                tiempoperder = tiempoperder + 1 * Time.deltaTime;

                if (tiempoperder > 2)
                {
                    game5.round++;
                    game5.cadena = "Doble Know";
                    SceneManager.LoadScene(10);
                    tiempoperder = 0;
                }
            }
        }
    }

    /// <summary>
    /// Hits are matched by the name of the colliding object, and each is ignored while knocked
    /// down, shielded or during the special.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // A punch cancels any action and resets its timers and poderlanzado, so a pending shot and
        // its cost never fire; it then deals 5 damage and a 0.3 s stun.
        if (collision.gameObject.name == "Bip02_R_Hand" && caido == false && cubrido == false && ataque3 == false)
        {
            game5.mensaje = string.Empty;
            ataque = false;
            ataque2 = false;
            ataque3 = false;
            ataque4 = false;
            tiempoataque = 0;
            tiempoa2 = 0;
            tiempoa4 = 0;
            poderlanzado = false;
            caido = false;
            anim.CrossFade("Hit");
            golpeado = true;
            pSangrepokita = (GameObject)Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1f, -10f), Sangrepokita.transform.rotation);
            vida = vida - 5;
            barravida5.vida = barravida5.vida - 5;
        }
        // The left hand is handled the same way as the right.
        if (collision.gameObject.name == "Bip02_L_Hand" && caido == false && cubrido == false && ataque3 == false)
        {
            game5.mensaje = string.Empty;
            ataque = false;
            ataque2 = false;
            ataque3 = false;
            ataque4 = false;
            tiempoataque = 0;
            tiempoa2 = 0;
            tiempoa4 = 0;
            poderlanzado = false;
            caido = false;
            anim.CrossFade("Hit");
            golpeado = true;
            pSangrepokita = (GameObject)Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1f, -10f), Sangrepokita.transform.rotation);
            vida = vida - 5;
            barravida5.vida = barravida5.vida - 5;
        }
        // Like punches, the beam is blocked while shielded. It knocks the fighter down for 25
        // damage and restarts the backward slide.
        if (collision.gameObject.name == "ElectricBeam(Clone)" && caido == false && cubrido == false && ataque3 == false)
        {
            game5.mensaje = string.Empty;
            ataque = false;
            ataque2 = false;
            ataque3 = false;
            ataque4 = false;
            tiempoataque = 0;
            tiempoa2 = 0;
            tiempoa4 = 0;
            poderlanzado = false;
            golpeado = false;
            anim.CrossFade("Recover");
            // caido starts the 1.7 s knockdown timer in Update, and clearing golpeado leaves the
            // knockdown as the only state in control.
            caido = true;
            vida = vida - 25;

            barravida5.vida = barravida5.vida - 25;
            bmover = true;
        }

    }
}
