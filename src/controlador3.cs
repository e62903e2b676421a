/*
 * Drives the player fighter in a one-on-one fight scene. Each frame it advances timers that end
 * attack, hit and knockdown states, removes expired sound objects and regenerates energy. It also
 * walks the fighter toward the enemy and turns touch swipes, taps and two-finger drags into
 * attacks or a shield. Health and energy are kept both in this component and in barravida3's
 * static fields, and every change is applied to both. It shares state with enemy3 through statics,
 * reading enemy3.perdio, enemy3.pespecial and enemy3.iespecial and publishing x, perdio, pespecial
 * and iespecial, which Start resets before Update runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FastControls;
using UnityEngine.UI;

/// <summary>
/// Most state is a boolean flag paired with a float timer that Update advances by Time.deltaTime
/// until a fixed number of seconds passes, then clears both.
/// </summary>
public class controlador3 : MonoBehaviour {

    /// <summary>
    /// Copy of this fighter's x position, refreshed each frame while the fight runs; it is read
    /// again in the same frame for the push-back limit and the approach band.
    /// </summary>
    public static float x = 0;
    /// <summary>
    /// Optional; when it is null, Awake skips the lookups and the six button fields stay null.
    /// </summary>
    public FastControlsRenderer fastControlsRenderer;
    public Animation anim;
    /// <summary>
    /// camara2 is the normal view and camera3 the view for the upward-swipe special; camara1 is
    /// only ever switched off in this class.
    /// </summary>
    public GameObject camara1, camara2, camera3;
    /// <summary>
    /// Prefabs spawned as sound or effect objects; the instances go into the matching p-prefixed
    /// fields on the next line so timers can destroy some of them.
    /// </summary>
    public GameObject sespada, spuño, spatada, spoder, spoder2, ecubriendo, scaido, sla, spoder3, sla2;
    private GameObject psespada, pspuño, pspatada, pspoder, pspoder2, pecubriendo, pcaido, psla, pspoder3, psla2;
    /// <summary>
    /// Screen position where the first touch began, compared with its end position to tell swipes
    /// from taps.
    /// </summary>
    private Vector2 PosicionInicial;
    /// <summary>
    /// Minimum vertical travel, in screen pixels, for a touch to count as a vertical swipe.
    /// </summary>
    [SerializeField]
    private float SwipMinY;
    /// <summary>
    /// Minimum horizontal travel, in screen pixels, for a touch to count as a horizontal swipe.
    /// </summary>
    [SerializeField]
    private float SwipMinX;
    /// <summary>
    /// True for 0.7 s during Attack1 or Kick.
    /// </summary>
    private bool ataque;
    private float tiempoataque;
    public static float y;
    public static float z;
    private int palomita;
    public GameObject Sangrepokita, Sangremucha, Sangremaso;
    private GameObject pSangrepokita, pSangreMucha, psangremaso;
    /// <summary>
    /// Set by a fist hit and cleared after 0.3 s; while set, no new move starts and the fighter
    /// does not walk.
    /// </summary>
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    /// <summary>
    /// Knockdown state that lasts 1.7 s; while set, collisions deal no damage and no move starts.
    /// </summary>
    private bool caido;
    private bool corriendo;
    /// <summary>
    /// Tap combo step: 1 plays Attack1, 2 plays Attack4, 3 plays Kick, and then it returns to 1.
    /// </summary>
    private int golpe = 1;
    private bool cubriendo;
    /// <summary>
    /// Shield flag; while set, all three collision damage cases are skipped.
    /// </summary>
    private bool cubrido;
    private float tiemposonidos;
    private float tiemposonidos2;
    private float tiemposonidos3;
    /// <summary>
    /// Each of these three flags marks a live sound instance whose 1-second removal timer is
    /// running.
    /// </summary>
    private bool bsespada;
    private bool bspuño;
    private bool bpspoder;
    /// <summary>
    /// Health, starting at 300; at zero or below, Update switches to the death branch.
    /// </summary>
    private float vida = 300;
    /// <summary>
    /// Energy, capped at 256; the shield costs 20, Attack2 costs 50 and the special costs 150.
    /// </summary>
    private float poder = 256;
    private float tiempopoder;
    private float tiempoperder;
    /// <summary>
    /// Set every frame once health is gone; only Start clears it.
    /// </summary>
    public static bool perdio;
    /// <summary>
    /// Set when the special's effects spawn; within this class only Start clears it.
    /// </summary>
    public static bool pespecial;
    /// <summary>
    /// Set by Kick so a slash effect spawns 0.2 s later.
    /// </summary>
    private bool slah;
    private bool slah2;
    private float tiempogolpe;
    private float tiempogolpe2;
    /// <summary>
    /// ataque2 is Attack2 (1 s), ataque3 is the special (2.1 s) and ataque4 is Attack4 (1 s).
    /// </summary>
    private bool ataque2;
    private bool ataque3;
    private bool ataque4;
    private float tiempoa1;
    private float tiempoa2;
    private float tiempoa3;
    private float tiempoa4;
    /// <summary>
    /// Keeps the Kick slash to one spawn per slah cycle.
    /// </summary>
    private bool sl;
    private bool sl2;
    /// <summary>
    /// Starts true, so the fighter is pushed left for the first second; a projectile hit sets it
    /// again.
    /// </summary>
    private bool bmover;
    private float tiempomover;
    private bool sncaido;
    /// <summary>
    /// True from the start of the special until it ends at 2.1 s.
    /// </summary>
    public static bool iespecial;
    FastControls.Button mButtonA, mButtonB, mButtonC, mButtonD, mButtonE, mButtonF;
    /// <summary>
    /// Makes the special's effects and energy cost happen once per ataque3 cycle.
    /// </summary>
    private bool ps2;
    private float tiempocubrio;
    /// <summary>
    /// Makes the win counter increase only once, even though the win branch runs every frame.
    /// </summary>
    private bool ganado;
    /// <summary>
    /// Makes the Attack2 projectile and its cost happen once per ataque2 cycle.
    /// </summary>
    private bool poderlanzado;

    void Awake()
    {
        // Awake runs before Start, so the button lookups are done before the first Update.
        if (fastControlsRenderer != null)
        {
            mButtonA = fastControlsRenderer.GetButtonByName("ButtonA");
            mButtonB = fastControlsRenderer.GetButtonByName("ButtonB");
            mButtonC = fastControlsRenderer.GetButtonByName("ButtonC");
            mButtonD = fastControlsRenderer.GetButtonByName("ButtonD");
            mButtonE = fastControlsRenderer.GetButtonByName("ButtonE");
            mButtonF = fastControlsRenderer.GetButtonByName("ButtonF");
        }
    }
    // Use this for initialization
    void Start () {
        // Resets every per-round field and the shared statics, including barravida3's bars (health
        // 300, energy 256), so the bars start equal to vida and poder.
        pespecial = false;
        camera3.SetActive(false);
        camara1.SetActive(false);
        camara2.SetActive(true);
        iespecial = false;
        poderlanzado = false;
        ps2 = false;
        // Cleared here; a result text is written into it just before scene 7 is loaded.
        game3.cadena = "";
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
        barravida3.vida = 300;
        barravida3.vida2 = 0;
        barravida3.vida3 = 256;
        barravida3.vidadec = 0;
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
	void Update () {
        // Health above zero runs the fight; a fighter whose vida is exactly 0 takes the death
        // branch.
        if (vida > 0)
        {
            
            // Once the enemy has lost, only the Win animation and the scene change run, and all
            // combat and input handling is skipped.
            if(enemy3.perdio)
            {
                anim.CrossFade("Win");
                // ganado lets the counter grow once per round even though this branch repeats
                // every frame.
                if(ganado == false)
                {
                    game3.palomitawarrio = game3.palomitawarrio + 1;
                    ganado = true;
                }
                
                // If the counter was 1 before this win, it becomes 2 and scene 12 loads; otherwise
                // the round number grows and scene 7 loads with "YOU WIN".
                if(game3.palomitawarrio>1)
                {
                    // Time.deltaTime adds up to real seconds, so the scene loads about 2 s after
                    // the win.
                    tiempoperder = tiempoperder + (1 * Time.deltaTime);
                    if (tiempoperder > 2)
                    {
                        SceneManager.LoadScene(12);
                        tiempoperder = 0;
                    }
                }
                else
                {
                    tiempoperder = tiempoperder + (1 * Time.deltaTime);
                    if (tiempoperder > 2)
                    {
                        game3.round = game3.round + 1;
                        game3.cadena = "YOU WIN";
                        SceneManager.LoadScene(7);
                        tiempoperder = 0;
                    }
                }
                
                
            }
            else
            {
                

                // Energy regenerates 50 every 5 seconds while below 256, up to 256; the timer only
                // runs while below 256.
                if (poder < 256)
                {
                    tiempopoder = tiempopoder + (1 * Time.deltaTime);
                }
                // Example: energy at 230 becomes 280 after 5 s and is clamped back to 256, and the
                // bar is set to 256 as well.
                if (tiempopoder > 5 && poder < 256)
                {
                    poder = poder + 50;
                    barravida3.vida3 = barravida3.vida3 + 50;
                    tiempopoder = 0;
                    if (poder > 256)
                    {
                        poder = 256;
                        barravida3.vida3 = 256;
                    }
                }

                // Read before the push-back and approach checks below, so both use this frame's
                // starting position.
                x = this.transform.position.x;

                game3.xw = this.transform.position.x;

                // Each sound timer destroys its instance 1 s after it was spawned and then clears
                // its flag.
                if(bspuño)
                {
                    tiemposonidos = tiemposonidos + (1 * Time.deltaTime);
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }
                // A shield lasts at most 1 s; if the two-finger drag continues after that, the
                // input check below can raise a new one for another 20 energy.
                if(cubrido)
                {
                    tiempocubrio = tiempocubrio + (1 * Time.deltaTime);
                    if (tiempocubrio > 1)
                    {
                        cubrido = false;
                        tiempocubrio = 0;
                    }
                }

                if (bsespada)
                {
                    tiemposonidos2 = tiemposonidos2 + (1 * Time.deltaTime);
                    if (tiemposonidos2 > 1)
                    {
                        Destroy(psespada);
                        bsespada = false;
                        tiemposonidos2 = 0;
                    }
                }

                if(slah2)
                {
                    tiempogolpe2 = tiempogolpe2 + (1 * Time.deltaTime);
                    if (tiempogolpe2 > .2f && !sl2)
                    {
                        psla2 = (GameObject)Instantiate(sla2, new Vector3(this.transform.position.x, this.transform.position.y + 2, -10),sla.transform.rotation);
                        sl = true;
                    }
                    if (tiempogolpe2 > 1f)
                    {
                        tiempogolpe2 = 0;
                        slah2 = false;
                        sl2 = false;
                    }
                }

                // The Kick slash spawns 0.2 s into a 1 s window, 0.5 units right of and 1 unit
                // above the fighter.
                if (slah)
                {
                    tiempogolpe = tiempogolpe + (1 * Time.deltaTime);
                    if (tiempogolpe > .2f && !sl)
                    {
                        psla = (GameObject)Instantiate(sla, new Vector3(this.transform.position.x + .5f, this.transform.position.y+1, -10.5f),sla.transform.rotation);
                        sl = true;
                    }
                    if (tiempogolpe > 1)
                    {
                        tiempogolpe = 0;
                        slah = false;
                        sl = false;
                    }
                }

                if (bpspoder)
                {
                    tiemposonidos3 = tiemposonidos3 + (1 * Time.deltaTime);
                    if (tiemposonidos3 > 1)
                    {
                        Destroy(pspoder);
                        bpspoder = false;
                        tiemposonidos3 = 0;
                    }
                }

                // The enemy special deals 45 damage even through the shield and knocks the fighter
                // down; clearing enemy3.pespecial consumes the event so the damage is applied
                // once.
                if (enemy3.pespecial)
                {
                    vida = vida - 45;
                    barravida3.vida = barravida3.vida - 45;
                    // Recover plays at double speed.
                    anim["Recover"].speed = 2;
                    anim.CrossFade("Recover");
                    caido = true;
                    enemy3.pespecial = false;
                }

                // Moves 0.1 units left per frame for 1 s, stopping at x = -11; the distance
                // depends on frame rate, about 6 units at 60 frames per second.
                if (bmover)
                {
                    tiempomover = tiempomover + (1 * Time.deltaTime);
                    if (x> -11)
                    {
                        this.transform.position = new Vector3(this.transform.position.x - 0.1f,
                  this.transform.position.y, this.transform.position.z);
                    }
                    
                    if (tiempomover > 1)
                    {
                        bmover = false;
                        tiempomover = 0;
                    }
                }




                // At 1.2 s into the knockdown a falling sound spawns 2 units right; at 1.7 s it is
                // destroyed and the fighter may act again.
                if (caido)
                {
                    tiempocaido = tiempocaido + (1 * Time.deltaTime);
                    if (tiempocaido > 1.2f && !sncaido)
                    {
                        pcaido = (GameObject)Instantiate(scaido, new Vector3(this.transform.position.x+2, this.transform.position.y, -10), sespada.transform.rotation);
                        sncaido = true;
                    }
                    if (tiempocaido > 1.7f)
                    {
                        // Clearing enemy3.iespecial lets the upward-swipe special pass its
                        // enemy3.iespecial check again.
                        enemy3.iespecial = false;
                        Destroy(pcaido);
                        caido = false;
                        golpeado = false;
                        tiempocaido = 0;
                        sncaido = false;
                    }
                }

                if (golpeado)
                {
                    tiempogolpeado = tiempogolpeado + (1 * Time.deltaTime);
                    if (tiempogolpeado > 0.3f)
                    {
                        golpeado = false;
                        tiempogolpeado = 0;
                    }
                }

                // Attack2 spawns its projectile and takes 50 energy at 0.6 s, not when the swipe
                // is made, and ends at 1 s.
                if (ataque2)
                {
                    tiempoa2 = tiempoa2 + (1 * Time.deltaTime);
                    if (tiempoa2 > 0.6f && !poderlanzado)
                    {
                        pspoder = (GameObject)Instantiate(spoder, new Vector3(this.transform.position.x+1, this.transform.position.y+1.1f, -10),spoder.transform.rotation);
                        bpspoder = true;
                        poder = poder - 50;
                        barravida3.vida3 = barravida3.vida3 - 50;
                        poderlanzado = true;
                    }
                    if (tiempoa2 > 1f)
                    {
                        ataque2 = false;
                        tiempoa2 = 0;
                        poderlanzado = false;
                    }
                }

                // The special spawns two effects 2.5 units right at 1.1 s, sets pespecial and
                // takes 150 energy; at 2.1 s it ends and clears iespecial.
                if (ataque3)
                {
                    tiempoa3 = tiempoa3 + (1 * Time.deltaTime);
                    if (tiempoa3 > 1.1f && !ps2)
                    {
                        pspoder2 = (GameObject)Instantiate(spoder2, new Vector3(this.transform.position.x +2.5f, this.transform.position.y, -10),spoder3.transform.rotation);
                        pspoder3 = (GameObject)Instantiate(spoder3, new Vector3(this.transform.position.x+2.5f, this.transform.position.y, -10), spoder3.transform.rotation);
                        pespecial = true;
                        poder = poder - 150;
                        barravida3.vida3 = barravida3.vida3 - 150;
                        ps2 = true;
                    }
                    if (tiempoa3 > 2.1f)
                    {
                        ataque3 = false;
                        tiempoa3 = 0;
                        ps2 = false;
                        iespecial = false;
                    }
                }

                if(ataque4)
                {
                    tiempoa4 = tiempoa4 + (1 * Time.deltaTime);
                    if (tiempoa4 > 1f)
                    {
                        ataque4 = false;
                        tiempoa4 = 0;
                    }
                }

                // Attack1 and Kick both end after 0.7 s.
                if (ataque)
                {
                    tiempoataque = tiempoataque + (1 * Time.deltaTime);
                    if (tiempoataque > 0.7f)
                    {
                        ataque = false;
                        tiempoataque = 0;
                    }
                }
                // With no action running, the fighter idles only strictly inside the band (xe-2,
                // xe-1) and otherwise runs right 0.1 units per frame. Example: with xe = 5 it
                // idles for 3 < x < 4, so a fighter at 2.95 steps to 3.05 and then idles.
                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false
                    && caido == false)
                {
                    if (x > game3.xe - 2 && x < game3.xe - 1)
                    {
                        anim.CrossFade("Idle");
                        camera3.SetActive(false);
                        camara1.SetActive(false);
                        camara2.SetActive(true);
                        // Sets movecamera3's static flag each idle frame.
                        movecamera3.posicion = true;
                        corriendo = false;
                    }
                    else
                    {
                        anim.CrossFade("Run");
                        this.transform.position = new Vector3(this.transform.position.x
    + 0.1f,
    this.transform.position.y, this.transform.position.z);
                        corriendo = true;
                    }
                }

                // The shield needs exactly two touches, both in the Moved phase; any other frame
                // clears cubrido, so the shield drops as soon as either finger stops moving.
                if (Input.touchCount == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        if (Input.GetTouch(1).phase == TouchPhase.Moved)
                        {
                            // Energy must be above 20, so at exactly 20 the shield is refused.
                            if (!cubrido && poder > 20)
                            {
                                game3.mensaje = "Escudo Activado";
                                pecubriendo = (GameObject)Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -10), ecubriendo.transform.rotation);
                                cubrido = true;
                                poder = poder - 20;
                                barravida3.vida3 = barravida3.vida3 - 20;
                            }
                        }
                        else
                        {
                            cubrido = false;
                        }
                    }
                    else
                    {
                        cubrido = false;
                    }
                }
                else
                {
                    cubrido = false;
                }

                // Only the first touch is used; its position is stored when it begins and judged
                // when it ends.
                if (Input.touchCount > 0)
                {

                    Touch touch = Input.touches[0];
                    if (touch.phase == TouchPhase.Began)
                    {
                        PosicionInicial = touch.position;
                    }

                    if (touch.phase == TouchPhase.Ended)
                    {
                        // Zeroing the other axes makes this magnitude the absolute vertical
                        // travel.
                        float SwipeDistanceVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude;

                        if (SwipeDistanceVertical > SwipMinY)
                        {
                            // Downward swipes do nothing.
                            float direction = Mathf.Sign(touch.position.y - PosicionInicial.y);
                            if (direction > 0)
                            {
                                // An upward swipe starts the special only when idle, with more
                                // than 150 energy, and while neither fighter's special is active.
                                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false
                    && caido == false && poder > 150 && enemy3.iespecial == false && pespecial ==false)
                                {
                                    camera3.SetActive(true);
                                    camara1.SetActive(false);
                                    camara2.SetActive(false);
                                    anim.CrossFade("Attack3");
                                    game3.mensaje = "";
                                    pspuño = (GameObject)Instantiate(spuño, new Vector3(this.transform.position.x + 2, this.transform.position.y, -10), sespada.transform.rotation);
                                    bspuño = true;
                                    iespecial = true;
                                    ataque3 = true;
                                }
                                // The message is shown only below 50; from 50 to 150 neither the
                                // attack nor the message happens.
                                if (poder < 50)
                                {
                                    game3.mensaje = "Low Energy for this Attack";
                                }
                            }
                        }
                        // Horizontal travel is judged on its own, so an up-right swipe is checked
                        // for both moves; if the special starts, ataque3 is now true and Attack2
                        // is blocked in the same frame.
                        float SwipeDistanceHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;

                        if (SwipeDistanceHorizontal > SwipMinX)
                        {
                            // Left swipes do nothing.
                            float directionx = Mathf.Sign(touch.position.x - PosicionInicial.x);
                            if (directionx > 0)
                            {
                                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false
                    && caido == false && poder > 50)
                                {
                                    anim["Attack2"].speed = 2;
                                    anim.CrossFade("Attack2");
                                    ataque2 = true;
                                    psespada = (GameObject)Instantiate(sespada, new Vector3(this.transform.position.x+2, this.transform.position.y, -10), sespada.transform.rotation);
                                    bsespada = true;
                                    game3.mensaje =  "";
                                }
                                if (poder < 50)
                                {
                                    game3.mensaje = "Low Energy for this Attack";
                                }
                            }
                        }


                        // A tap is a touch whose travel stays below both thresholds.
                        if (SwipeDistanceHorizontal < SwipMinX && SwipeDistanceVertical < SwipMinY)
                        {
                            // The combo step advances only when a move actually starts, so a tap
                            // while busy leaves golpe unchanged.
                            if (golpe == 1)
                            {
                                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false
                    && caido == false)
                                {
                                    // Attack1 plays at double speed.
                                    anim["Attack1"].speed = 2;
                                    game3.mensaje = "";
                                    anim.CrossFade("Attack1");
                                    ataque = true;
                                    slah = false;
                                    golpe = 2;
                                }
                            }
                            else if (golpe == 2)
                            {
                                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false
                    && caido == false)
                                {
                                    
                                    // Attack4 plays at double speed and uses the ataque4 timer, so
                                    // it lasts 1 s.
                                    anim["Attack4"].speed = 2;
                                    anim.CrossFade("Attack4");
                                    ataque4 = true;
                                    game3.mensaje = "";
                                    golpe = 3;
                                    psespada = (GameObject)Instantiate(sespada, new Vector3(this.transform.position.x+2, this.transform.position.y, -10), sespada.transform.rotation);
                                    bsespada = true;
                                }
                            }
                            else if (golpe == 3)
                            {
                                if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false
                    && caido == false)
                                {
                                    // Kick sets no speed here and reuses the ataque flag, so it
                                    // lasts 0.7 s; it also queues the delayed slash through slah.
                                    anim.CrossFade("Kick");
                                    ataque = true;
                                    golpe = 1;
                                    psespada = (GameObject)Instantiate(sespada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -10), sespada.transform.rotation);
                                    bsespada = true;
                                    slah = true;
                                    game3.mensaje = "";
                                }
                            }
                        }
                    }
                }
            }
            
            
        }
        else
        {
            // Runs every frame while health is gone; if the enemy has also lost, the round
            // advances after 2 s and scene 7 loads with its draw text, and otherwise nothing
            // further happens here.
            anim.CrossFade("Death");
            perdio = true;
            if(enemy3.perdio)
            {
                tiempoperder = tiempoperder + (1 * Time.deltaTime);
                if (tiempoperder > 2)
                {
                    game3.round = game3.round + 1;
                    game3.cadena = "Doble Know";
                    SceneManager.LoadScene(7);
                    tiempoperder = 0;
                }
            }
        }
    }

    /// <summary>
    /// Hits are matched by the exact name of the colliding object. Both fist cases deal 10 damage,
    /// play Hit and set golpeado for 0.3 s, and all cases are ignored while down, shielded or
    /// during the special.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Bip01_R_Finger3Nubp" && !caido && !cubrido && !ataque3)
        {
            game3.mensaje = "";
            // Clearing ataque2 together with tiempoa2 and poderlanzado cancels an Attack2 whose
            // projectile has not spawned yet, so its 50 energy is not taken.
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
            // Spawns the blood effect 1 unit above the fighter.
            pSangrepokita = (GameObject)Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1, -10), Sangrepokita.transform.rotation);
            vida = vida - 10;
            barravida3.vida = barravida3.vida - 10;
        }

        // Same effect as the right-fist case above.
        if (collision.gameObject.name == "Bip01_L_Finger3Nubp" && !caido && !cubrido && !ataque3)
        {
            game3.mensaje = "";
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
            pSangrepokita = (GameObject)Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1, -10), Sangrepokita.transform.rotation);
            vida = vida - 10;
            barravida3.vida = barravida3.vida - 10;
        }

        // Projectile hits are blocked by the two-finger shield too; they knock the player down
        // and set bmover to push the player back.
        if (collision.gameObject.name == "PhotonShotMobile(Clone)" && !caido && !cubrido && !ataque3)
        {
            game3.mensaje = "";
            ataque = false;
            ataque2 = false;
            ataque3 = false;
            ataque4 = false;
            tiempoataque = 0;
            tiempoa2 = 0;
            tiempoa4 = 0;
            poderlanzado = false;
            // A projectile hit knocks the fighter down for the 1.7 s caido timer instead of the
            // short hit state, deals 55 damage and pushes the fighter left for 1 s through bmover.
            golpeado = false;
            anim.CrossFade("Recover");
            caido = true;
            vida = vida - 55;
            barravida3.vida = barravida3.vida - 55;
            bmover = true;
        }
    }
}
