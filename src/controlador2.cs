/*
 * Drives the player fighter in a one-on-one round. Each frame it reads touch gestures to start
 * punches, a projectile power, a special and a shield. It also advances per-action timers that end
 * animations, spawn effects and destroy sound objects, and walks the fighter toward the enemy when
 * idle. Health and energy live both in private fields and in the static bars of barravida2, and
 * every change adds or subtracts the same amount on both. It shares state with the enemy through
 * statics on enemy2 and game2, such as enemy2.perdio, enemy2.pespecial and game2.xe.
 * OnCollisionEnter applies damage from enemy hits, and Update loads another scene two seconds
 * after enemy2.perdio is set.
 */
using UnityEngine;
using UnityEngine.UI;
using FastControls;
using UnityEngine.SceneManagement;
public class controlador2 : MonoBehaviour
{
    public FastControlsRenderer fastControlsRenderer;

	// Animaciones.

	public Animation anim;
	public GameObject camara1;
	public GameObject camara2;
	public GameObject camera3;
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

	// Prefabs.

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

		// Control deslis
		private Vector2 PosicionInicial;
		[SerializeField]
		private float SwipMinY;
		[SerializeField]
		private float SwipMinX;


	/// <summary>
	/// Static copy of the fighter's x position, refreshed each frame while fighting and compared
	/// with game2.xe to choose between running and idling.
	/// </summary>
	public static float x = 0;

	private bool ataque;
	private float tiempoataque; 

	public static float y;
	public static float z;

	private int palomita;

	// Prefabs.
	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;

	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
	private GameObject psangremaso;

	// Da información de los golpes recibidos del enemigo.
	private bool golpeado;
	private float tiempogolpeado;

	// Vida.
	private float vida = 300f;

	// Poder.
	private float poder = 256f;

	// Caida.

	private float tiempocaido;
	private bool caido;

	// Corre.
	private bool corriendo;

	// Cubre.
	private bool cubriendo; 
	private bool cubrido;

	// Sonidos golpe;
	private float tiemposonidos;
	private float tiemposonidos2;
	private float tiemposonidos3;

	// Sonido espada chida
	private bool bsespada;

	// Sonido espada wey
	private bool bspuño;

	// Sonido espada rara
	private bool bpspoder;

	// Controlador De golpes.
	private int golpe = 1;

	// Da Tiempo para kamehameha.
	private float tiempopoder;

	// Poder esoecial
	private float tiempoperder;
	/// <summary>
	/// Set every frame once health reaches zero; Start clears it.
	/// </summary>
	public static bool perdio;
	public static bool pespecial;

	// Sonidos combos.
		private bool slah;
		private bool slah2;
	private float tiempogolpe;
	private float tiempogolpe2;

	private bool ataque2;
	private bool ataque3;
	private bool ataque4;

	// Controla el tiempo de ataques.
	private float tiempoa1;
	private float tiempoa2;
	private float tiempoa3;
	private float tiempoa4;

	// Sonido cazador.
		private bool sl;
		private bool sl2;

	private bool bmover;
	private float tiempomover;

	private bool sncaido;

	// Especial verdadero;
	public static bool iespecial;


	/// <summary>
	/// Looks up the six buttons only when a renderer is assigned; otherwise the button fields stay
	/// null.
	/// </summary>
	void Awake() {
        if (fastControlsRenderer != null) {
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

		pespecial = false;

		// The round opens on camara2; camera3 is only switched on by the special attack.
		camera3.SetActive (false);
		camara1.SetActive (false);
		camara2.SetActive (true);

		iespecial = false;

				poderlanzado = false;

				ps2 = false;

		game2.cadena = string.Empty;

		ganado = false;

		tiempocubrio = 0f;

		sncaido = false;

		// bmover starts true, so the first second of a round also runs the leftward push in
		// Update.
		bmover = true;
		tiempomover = 0f;

		tiempogolpe2 = 0f;

			slah2 = false;

			sl2 = false;

		sl = false;

		ataque = false;
		ataque2 = false;
		ataque3 = false;
		ataque4 = false;

		pespecial = false;

		// The bars start at the same 300 health and 256 energy as vida and poder, and later
		// changes keep them in step by applying equal amounts to both.
		barravida2.vida = 300;
		barravida2.vida2 = 0;
		barravida2.vida3 = 256;
		barravida2.vidadec = 0;

		corriendo = false;

		golpe = 1;

		caido = false;

		golpeado = false;

		cubriendo = false;
		cubrido = false;

		tiempoperder = 0f;

		vida = 300f;

		poder = 256f;

		tiemposonidos = 0f;

		tiempopoder = 0f;

		tiempocaido = 0f;

		tiempogolpeado = 0f;

		tiempoataque = 0f;

		perdio = false;

	}

	private bool ps2;
	private float tiempocubrio;

	private bool ganado;
	private bool poderlanzado;
    private FastControls.Button mButtonA;
    private FastControls.Button mButtonB;
    private FastControls.Button mButtonC;
    private FastControls.Button mButtonD;
    private FastControls.Button mButtonE;
    private FastControls.Button mButtonF;

	// Update is called once per frame
	void Update () {

		// At zero health or below, control goes to the Death branch at the end, and no input or
		// timers run.
		if (vida > 0f) {
			if (enemy2.perdio) {
				anim.CrossFade ("Win");
				// Nuevo Round.
				if (ganado == false) {
					game2.palomitawarrio++;
					ganado = true;
				}
				// Once the win count passes 1 (at 2, for example), the match ends with scene 9. At
				// 1 or less, the round counter rises and scene 3 reloads with the YOU WIN text.
				// Both paths wait 2 s on tiempoperder so the Win animation can play.
				if (game2.palomitawarrio > 1f) {
					tiempoperder = tiempoperder + 1f * Time.deltaTime;
					if (tiempoperder > 2f) {
						SceneManager.LoadScene (9);
						tiempoperder = 0f;
					}
				} else {
					tiempoperder = tiempoperder + 1f * Time.deltaTime;
					if (tiempoperder > 2f) {
						game2.round++;
						game2.cadena = "YOU WIN";
						SceneManager.LoadScene (3);
						tiempoperder = 0f;
					}
				}
			} else {

			// Energy regenerates 50 every 5 seconds while it is below 256, up to 256. The timer
			// only runs while it is below 256.
			if (poder < 256f) {
				tiempopoder = tiempopoder + 1f * Time.deltaTime;
			}
			// Example: at 230 energy, 5 s later it becomes 280, then is clamped to 256, and the
			// bar is set to 256 directly rather than corrected by the overshoot.
			if (tiempopoder > 5f) {
				if (poder < 256f) {
					poder = poder + 50f;
						barravida2.vida3 += 50;
					tiempopoder = 0f;
					if (poder > 256f) {
						poder = 256f;
						barravida2.vida3 = 256;
					}
				}
			}

			// X Posición.
			x = transform.position.x;
			game2.xw = transform.position.x;

			// Each sound object spawned with an action is destroyed about 1 s later through its
			// own flag and timer; bspuño covers the special's sound.
			if (bspuño == true) {
				tiemposonidos = tiemposonidos + 1f * Time.deltaTime;
				if (tiemposonidos > 1f) {
					Object.Destroy (pspuño);
					bspuño = false;
					tiemposonidos = 0f;
				}
			}

			// A shield keeps cubrido for 1 s. If both fingers are still moving, the shield code
			// further down re-arms in the same frame this clears, spawning another shield and
			// charging another 20 energy.
			if (cubrido == true) {
						
						tiempocubrio = tiempocubrio + 1f * Time.deltaTime;
						if (tiempocubrio > 1f) {
							cubrido = false;
							tiempocubrio = 0f;
						}

					}

			// Tiempo de sonitos golpe.
			if (bsespada == true) {
				tiemposonidos2 = tiemposonidos2 + 1f * Time.deltaTime;
				if (tiemposonidos2 > 1f) {
					Object.Destroy (psespada);
					bsespada = false;
					tiemposonidos2 = 0f;
				}
			}

			// Controla sonidos del combo 2.
				if (slah2 == true) {
					tiempogolpe2 = tiempogolpe2 + 1f * Time.deltaTime;

					if (tiempogolpe2 > 0.2f) {
						if (sl2 == false) {
								psla2 = (GameObject)Instantiate (sla2, new Vector3 (transform.position.x, transform.position.y + 2f, -10f), sla.transform.rotation);
							sl = true;
						}

					}

					if (tiempogolpe2 > 1f) {
						tiempogolpe2 = 0f;
						slah2 = false;
						sl2 = false;
						}
				}

			// Controla sonidos del combo.
			if (slah == true) {
				tiempogolpe = tiempogolpe + 1f * Time.deltaTime;

				// The combo's slash effect comes 0.2 s after the kick. sl keeps it to one spawn,
				// and both flags reset after 1 s.
				if (tiempogolpe > 0.2f) {
						if (sl == false) {
							psla = (GameObject)Instantiate (sla, new Vector3 (transform.position.x + 0.5f, transform.position.y + 1f, -10.5f), sla.transform.rotation);
							sl = true;
						}

				}

				if (tiempogolpe > 1f) {
					tiempogolpe = 0f;
					slah = false;
					sl = false;
				}
			}

			// Tiempo de sonidos poder.
			if (bpspoder == true) {
				tiemposonidos3 = tiemposonidos3 + 1f * Time.deltaTime;
				if (tiemposonidos3 > 1f) {
					Object.Destroy (pspoder);
					bpspoder = false;
					tiemposonidos3 = 0f;
				}
			}

			// An enemy special costs 35 health once per trigger: clearing enemy2.pespecial stops
			// the damage repeating every frame. Unlike collisions, it ignores the shield and the
			// player's special, and caido starts the fall below.
			if (enemy2.pespecial == true) {

				vida = vida - 35f;
						barravida2.vida -= 35;

				anim ["Recover"].speed = 2;
				anim.CrossFade ("Recover");

						caido = true;

						enemy2.pespecial = false;
			}

			// The push moves 0.1 units left per frame, not per second, for 1 s, and stops once x
			// is -11 or less. At 60 frames per second that is about 6 units.
			if (bmover == true) {
				tiempomover = tiempomover + 1f * Time.deltaTime;
				if (x > -11) {
					transform.position = new Vector3 (transform.position.x - 0.1f, transform.position.y, transform.position.z);
				}
				    if (tiempomover > 1f) {
						bmover = false;
					tiempomover = 0f;
				}
			}

			// Animación de caida.
			if (caido == true) {
						
						tiempocaido = tiempocaido + 1f * Time.deltaTime;
						// The fall sound plays at 1.2 s. At 1.7 s the fall ends, clearing golpeado
						// and enemy2.iespecial; the player's special requires enemy2.iespecial to
						// be false.
						if (tiempocaido > 1.2f) {

							if (sncaido == false) {
								pcaido = (GameObject)Instantiate (scaido, new Vector3 (transform.position.x + 2f, transform.position.y, -10f), sespada.transform.rotation);
								sncaido = true;
							}
						}
						if (tiempocaido > 1.7f) {
							enemy2.iespecial = false;
							Object.Destroy (pcaido);
							caido = false;
							golpeado = false;
							tiempocaido = 0f;
							sncaido = false;

						}

			}

			// Animación de golpe.
			if (golpeado == true) {
				tiempogolpeado = tiempogolpeado + 1f * Time.deltaTime;
				// A plain hit blocks new actions and running for 0.3 s.
				if (tiempogolpeado > 0.3f) {
					golpeado = false;
					tiempogolpeado = 0f;
				}
			}

			if (ataque2 == true) {
				tiempoa2 = tiempoa2 + 1f * Time.deltaTime;
						// The projectile leaves 0.6 s into Attack2, and poderlanzado limits it to
						// one spawn and one 50 charge, e.g. 60 energy becomes 10. A hit before 0.6
						// s clears ataque2, so neither the projectile nor the charge happens.
						if (tiempoa2 > 0.6f) {
						if (poderlanzado == false) {
								pspoder = (GameObject)Instantiate (spoder, new Vector3 (transform.position.x + 1f, transform.position.y + 1.1f, -10f), spoder.transform.rotation);
							bpspoder = true;

							poder = poder - 50f;
								barravida2.vida3 -= 50;

							poderlanzado = true;
							}
						}
				if (tiempoa2 > 1f) {
					ataque2 = false;
					tiempoa2 = 0f;
							poderlanzado = false;
				}
			}

			if (ataque3 == true) {
				tiempoa3 = tiempoa3 + 1f * Time.deltaTime;

						// At 1.1 s the special spawns both effects together and charges 150, and
						// ps2 keeps this to one spawn. pespecial stays set when the special ends;
						// in this file only Start clears it.
						if (tiempoa3 > 1.1f) {

						if (ps2 == false) {
								pspoder2 = (GameObject)Instantiate (spoder2, new Vector3 (transform.position.x + 2.5f, transform.position.y, -10f), spoder3.transform.rotation);
								pspoder3 = (GameObject)Instantiate (spoder3, new Vector3 (transform.position.x + 2.5f, transform.position.y, -10f), spoder3.transform.rotation);
								pespecial = true;
							poder = poder - 150f;
								barravida2.vida3 -= 150;

								ps2 = true;
						}
						}
				// The special lasts 2.1 s. During that time enemy hits and waves are ignored,
				// because every collision check requires ataque3 to be false.
				if (tiempoa3 > 2.1f) {
					ataque3 = false;
					tiempoa3 = 0f;
							ps2 = false;
						iespecial = false;
				}
			}

			if (ataque4 == true) {
				tiempoa4 = tiempoa4 + 1f * Time.deltaTime;
				if (tiempoa4 > 1f) {
					ataque4 = false;
					tiempoa4 = 0f;
				}
			}

			// ataque covers both Attack1 and the Kick, each lasting 0.7 s.
			if (ataque == true) {
				tiempoataque = tiempoataque + 1f * Time.deltaTime;
				// Dura animación de ataque.
				if (tiempoataque > 0.7f) {
					ataque = false;
					tiempoataque = 0f;
				}
			}

			// Corre.
			if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false) {
				if (golpeado == false && caido == false) {
					// The idle band is 1 to 2 units left of the enemy. With game2.xe = 5 the
					// fighter stands when 3 < x < 4 and otherwise runs right 0.1 per frame, so a
					// fighter at x = 4 or beyond keeps moving right.
					if (x > game2.xe - 2f && x < game2.xe - 1f) {
						anim.CrossFade ("Idle");
						// Standing idle also restores camara2 after the special's camera3.
						camera3.SetActive (false);
						camara1.SetActive (false);
						camara2.SetActive (true);
						movecamera2.posicion = true;
						corriendo = false;
					} else {
						anim.CrossFade ("Run");
						transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
				}
			}

            // Cubre.
            if (Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved) {
                // The shield needs two touches, both in the Moved phase, and more than 20 energy.
                // Any other touch state clears cubrido at once, so lifting a finger drops
                // protection before the 1 s timer runs out.
                if (cubrido == false && poder > 20f) {
                    game2.mensaje = "Escudo Activado";
                    pecubriendo = (GameObject)Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -10f), ecubriendo.transform.rotation);
                    cubrido = true;
                    poder = poder - 20f;
                    barravida2.vida3 -= 20;
                }
            } else {
				cubrido = false;
			}

		// Ataques.
		if (Input.touchCount > 0) {
				// Gestures read only the first touch: Began records the start point and Ended
				// classifies the release.
				Touch toqueclick = Input.touches [0];

				if (toqueclick.phase == TouchPhase.Began) {
				PosicionInicial = toqueclick.position;
				}

				if (toqueclick.phase == TouchPhase.Ended) {

				// Vertical and horizontal distances are tested separately. A diagonal release past
				// both thresholds therefore runs the vertical branch and the horizontal branch in
				// the same frame.
				float distanciaY = (new Vector3(0, toqueclick.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude;

				if (distanciaY > SwipMinY) {
				float direccionY = Mathf.Sign(toqueclick.position.y - PosicionInicial.y);
					if (direccionY > 0) {

				// Desliza hacia arriba: la magia sucede si tienes energía y no estas haciendo nada más.
				if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {

					// The special needs more than 150 energy, no enemy special in progress, and no
					// player special already active.
					if (poder > 150f && enemy2.iespecial == false) {
						if (pespecial == false) {
						// The special needs no attack, hit or fall in progress, plus the energy
						// checks above.
						camera3.SetActive(true);
						camara1.SetActive (false);
						camara2.SetActive (false);
						anim.CrossFade ("Attack3");

						game2.mensaje = string.Empty;

						// pspuño holds the special's sound until the bspuño timer destroys it.
						pspuño = (GameObject)Instantiate (spuño, new Vector3 (transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);
						bspuño = true;

						iespecial = true;

						ataque3 = true;
						}
					}
				}
				// The warning appears only below 50. From 50 to 150, the attack is refused with no
				// message.
				if (poder < 50f) {
					game2.mensaje = "Low Energy for this Attack";
				}
						}



					if (direccionY < 0) {
						if (caido == false && golpeado == false && poder > 50f) {
							// Cubrirse.
						}

					}
				}

				float distanciaX = (new Vector3(toqueclick.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;

				if (distanciaX > SwipMinX) {
				float direccionX = Mathf.Sign(toqueclick.position.x - PosicionInicial.x);
					if (direccionX > 0) {
						// Ataque especial.

						if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
							// This needs more than 50 energy. At exactly 50 the attack is refused
							// and no warning shows, because the warning needs less than 50.
							if (poder > 50f) {
								anim ["Attack2"].speed = 2;
							anim.CrossFade ("Attack2");
							ataque2 = true;

								psespada = (GameObject)Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);
								bsespada = true;

								game2.mensaje = string.Empty;
						}
						}

						if (poder < 50f) {
							game2.mensaje = "Low Energy for this Attack";
						}

					}
					if (direccionX < 0) {
						// No tiene deshicaciones.
					}
				}
				// Golpes comunes.
				if (distanciaX < SwipMinX && distanciaY < SwipMinY) {
						// A tap cycles golpe through 1, 2 and 3. The three checks run in order,
						// but each step sets ataque or ataque4, which fails the next check, so one
						// tap advances exactly one step. A tap during any attack changes nothing.
						if (golpe == 1 && ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
							anim ["Attack1"].speed = 2;
							game2.mensaje = string.Empty;
							anim.CrossFade ("Attack1");
							ataque = true;
									
									slah = false;
									
						golpe = 2;
					}
					if (golpe == 2 && ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
						anim ["Attack4"].speed = 2;
						anim.CrossFade ("Attack4");
						ataque4 = true;
						game2.mensaje = string.Empty;

						golpe = 3;

								psespada = (GameObject)Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);
								bsespada = true;
							}
					if (golpe == 3 && ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
						anim.CrossFade ("Kick");
						ataque = true;
						golpe = 1;

							// The Kick reuses the sword sound and arms slah, which adds the slash
							// effect 0.2 s later.
							psespada = (GameObject)Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);



								// Controla el sonido de este.
								bsespada = true;
								slah = true;

						game2.mensaje = string.Empty;
					}
				}
			}
		}
		}
		} else {
			// While dead, the scene changes only if the enemy has also lost. After 2 s the round
			// counter rises and scene 3 reloads with the Doble Know text; otherwise the fighter
			// stays in Death.
			anim.CrossFade ("Death");
			perdio = true;
			if (enemy2.perdio == true) {
					tiempoperder = tiempoperder + 1f * Time.deltaTime;
					if (tiempoperder > 2f) {

					/// espero y cambio de escena	
					game2.round++;
					game2.cadena = "Doble Know";

						SceneManager.LoadScene (3);

					tiempoperder = 0f;
				}
			}
		}
	}

	// Coliciones;
	void OnCollisionEnter(Collision collision)
    {
        // Enemy parts are matched by GameObject name. A hit counts only when not falling, not
        // shielded and not in the special. It cancels any attack in progress, including a pending
        // projectile, and costs 5 health with the Hit animation.
        if (collision.gameObject.name == "frost_monster:frost_monster:right_wrist" && caido == false && cubrido == false && ataque3 == false) {
            game2.mensaje = string.Empty;
            ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0f;
			tiempoa2 = 0f;
			tiempoa4 = 0f;
			poderlanzado = false;
			caido = false;
			anim.CrossFade ("Hit");
			golpeado = true;
			pSangrepokita = (GameObject)Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y + 1, -10), Sangrepokita.transform.rotation);

			vida = vida - 5f;
				barravida2.vida -= 5;
        }

		// Same handling as the right wrist: 5 health and a 0.3 s stagger.
		if (collision.gameObject.name == "frost_monster:frost_monster:left_wrist" && caido == false  && cubrido == false && ataque3 == false) {
			game2.mensaje = string.Empty;
			ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0f;
			tiempoa2 = 0f;
			tiempoa4 = 0f;
			poderlanzado = false;
			caido = false;
			anim.CrossFade ("Hit");
			golpeado = true;
			pSangrepokita = (GameObject)Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y + 1, -10), Sangrepokita.transform.rotation);

			vida = vida - 5f;
				barravida2.vida -= 5;
		}

		// The frost wave knocks the player down for 45 health and starts the knockback push.
		if (collision.gameObject.name == "FrostWave(Clone)" && caido == false && cubrido == false && ataque3 == false) {
			game2.mensaje = string.Empty;
			ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0f;
			tiempoa2 = 0f;
			tiempoa4 = 0f;
			poderlanzado = false;
			golpeado = false;
			anim.CrossFade ("Recover");
			// caido starts the 1.7 s fall, which also blocks running and new actions, and bmover
			// starts the 1 s push to the left.
			caido = true;

			vida = vida - 45f;
				barravida2.vida -= 45;

				bmover = true;
		}
    }
}
