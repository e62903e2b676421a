/*
 * Drives the player's fighter in a one-on-one match as a Unity component. Start resets its state
 * and the shared static bars and flags. Update then runs every frame: it advances a set of
 * per-action timers, turns touch gestures into attacks and a shield, walks toward the enemy, and
 * ends the round when either side loses. OnCollisionEnter takes damage from objects matched by
 * name. Health and energy are kept in private fields and in the static barravida fields, and each
 * change is applied to both, while other match state is read from and written to the static enemy,
 * game and movecamera members.
 */
using UnityEngine;
using UnityEngine.UI;
using FastControls;
using UnityEngine.SceneManagement;

public class controlador : MonoBehaviour 
{
	public FastControlsRenderer fastControlsRenderer;
	public Animation anim;
	/// <summary>
	/// Cameras switched with SetActive: camera3 is turned on alone for the upward-swipe special,
	/// and camara2 is the view restored when the fighter stands idle near the enemy.
	/// </summary>
	public GameObject camara1 ;
	public GameObject camara2 ;
	public GameObject camera3 ;
	/// <summary>
	/// The GameObject fields from sespada to sla2 are prefabs cloned in Update. The p-prefixed
	/// private fields below keep the clones so that the sound objects and the knockdown effect can
	/// be destroyed about a second later.
	/// </summary>
	public GameObject sespada;
	public GameObject spuño;
	public GameObject spatada;
	public GameObject spoder;
	public GameObject  spoder2;
	public GameObject  ecubriendo;
	public GameObject scaido;
	public GameObject sla;
	public GameObject spoder3;
	public GameObject  sla2;

	private GameObject psespada;
	private GameObject pspuño;
	private GameObject pspatada;
	private GameObject pspoder;
	private GameObject  pspoder2;
	private GameObject  pecubriendo;
	private GameObject pcaido;
	private GameObject psla;
	private GameObject pspoder3;
	private GameObject  psla2;
	private Vector2 PosicionInicial;
	/// <summary>
	/// Minimum finger travel, in screen pixels, for a touch to count as a vertical or horizontal
	/// swipe; a touch under both is treated as a tap.
	/// </summary>
	[SerializeField]	private float SwipMinY;
	[SerializeField]	private float SwipMinX;
	/// <summary>
	/// Each action flag here pairs with a tiempo timer that Update advances by Time.deltaTime and
	/// that ends the action after a fixed time. While any of ataque, ataque2, ataque3, ataque4,
	/// golpeado or caido is true, no new attack starts and the fighter neither runs nor idles.
	/// </summary>
	private bool ataque ;
	private float tiempoataque;
	/// <summary>
	/// Static, so these fields are shared by every instance and keep their values across scene
	/// loads. x is rewritten each frame from the transform, and Start resets perdio, pespecial and
	/// iespecial for the new round.
	/// </summary>
	public static float x = 0;
	public static float y;
	public static float z;
	
	/// <summary>
	/// Step of the tap combo: 1 plays Attack1, 2 plays Attack4 with a sword sound, and 3 plays Kick
	/// with a sword sound and a delayed slash effect, then returns to 1.
	/// </summary>
	private int golpe = 1;
	private int palomita;
	public GameObject Sangrepokita;
		public GameObject Sangremucha;
		public GameObject Sangremaso;
	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
		private GameObject psangremaso;
	private bool golpeado = false ;
	private float tiempogolpeado;
	private float tiempocaido ;
	/// <summary>
	/// Health starts at 300 and energy at 256. Energy is spent by the shield (20), the right-swipe
	/// blast (50) and the up-swipe special (150), and is refilled by the timer in Update.
	/// </summary>
	private float vida = 300;
	private float poder = 256;
	private bool caido ;
	private bool corriendo;
	private bool cubriendo;
	private bool cubrido;
	private float tiemposonidos;
	private float tiemposonidos2;
	private float tiemposonidos3;
	private bool bsespada;
	private bool bspuño;
	private bool bpspoder;
	private float tiempopoder;
	
	private float tiempoperder;
	public static bool perdio = false;
	public static bool pespecial = false;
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
	private bool bmover;
	private float tiempomover;
	private bool sncaido;
	public static bool iespecial ;
	FastControls.Button mButtonA;
		FastControls.Button mButtonB;
		FastControls.Button mButtonC;
		FastControls.Button mButtonD;
		FastControls.Button mButtonE;
		FastControls.Button mButtonF;
	/// <summary>
	/// ps2 and poderlanzado make the special and the blast spawn their projectiles and charge
	/// energy once per attack, even though the timed window that allows the spawn spans many
	/// frames.
	/// </summary>
	private bool ps2 = false;
	private float tiempocubrio;
	private bool ganado;
	private bool poderlanzado;
	void Awake () 
	{
		// Buttons are looked up by name only when a renderer is assigned; otherwise the six button
		// fields stay null.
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
	void Start () 
	{
		// Statics survive SceneManager.LoadScene, so the win and loss flags, game.cadena and the
		// bar values must be cleared here for each new scene.
		pespecial = false;
		camera3.SetActive (false);
		
		camara1.SetActive (false);
		camara2.SetActive (true);
		iespecial = false;
		poderlanzado = false;
		ps2 = false;
		game.cadena = string.Empty;
		ganado = false;
		tiempocubrio = 0;
		sncaido = false;
		// bmover set to true makes the fighter slide back during its first second, the same push
		// used after a slime-ball knockdown.
		bmover = true ;
		tiempomover = 0;
		tiempogolpe2 = 0;
		slah2 = false ;
		sl2 = false;
		sl = false;
		ataque = false;
		ataque2 = false;
		ataque3 = false;
		ataque4 = false;
		pespecial = false;
		barravida.vida = 300;
		barravida.vida2 = 0;
		barravida.vida3 = 256;
		barravida.vidadec = 0;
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
	
	void Update()
	{
	

		// Health at or below zero skips all input and timers and plays Death instead.
		if (vida > 0) {
			// ganado makes the win count in game.palomitawarrio only once per scene. After 2
			// seconds, a count above 1 loads scene 6; otherwise game.round is incremented,
			// game.cadena is set and scene 1 is loaded. Example: a count going from 1 to 2 takes
			// the scene-6 branch.
			if (enemy.perdio == true) {
				anim.CrossFade ("Win");
				if (ganado == false) {
					game.palomitawarrio ++;
					ganado = true;
				}
				if (game.palomitawarrio > 1) {
					tiempoperder = tiempoperder + 1.0f * Time.deltaTime;
					if (tiempoperder > 2) {
						SceneManager.LoadScene (6);
						tiempoperder = 0;
					}
				} else {
					tiempoperder = tiempoperder + 1.0f * Time.deltaTime;
					if (tiempoperder > 2) {
						game.round = game.round + 1;
						game.cadena = "YOU WIN";
						
						SceneManager.LoadScene (1);
						tiempoperder = 0;
					}
				}
			}
			else {
				// Energy refills 50 every 5 s while below 256, up to 256; the timer only runs
				// while below 256.
				if (poder < 256) {
					tiempopoder = tiempopoder + 1.0f * Time.deltaTime;
				}
				if (tiempopoder > 5.0f) {
					if (poder < 256) {
						poder =poder + 50;
						barravida.vida3 += 50;
						tiempopoder = 0;
						if (poder > 256) {
							poder = 256;
							barravida.vida3 = 256;
						}
					}
				}
				// x is copied before any movement this frame, so the pushback and the idle check
				// below use the position from the start of the frame.
				x = transform.position.x;
				game.xw = transform.position.x;

				// Sound objects spawned with an attack are destroyed one second later; each has
				// its own flag and timer.
				if (bspuño == true) {
					tiemposonidos = tiemposonidos + 1.0f * Time.deltaTime;
					if (tiemposonidos > 1) {
						Destroy (pspuño);
						bspuño = false;
						tiemposonidos = 0;
					}
				}

				if (cubrido == true) {
					tiempocubrio = tiempocubrio + 1.0f * Time.deltaTime;
					if (tiempocubrio > 1) {
						
						cubrido = false;
						tiempocubrio = 0;
					}
				}
				if (bsespada == true) {
					tiemposonidos2 = tiemposonidos2 + 1.0f * Time.deltaTime;
					if (tiemposonidos2 > 1) {
						Destroy (psespada);
						bsespada = false;
						tiemposonidos2 = 0;
					}
				}

				if (slah2 == true) {
					tiempogolpe2 = tiempogolpe2 + 1.0f * Time.deltaTime;
					if (tiempogolpe2 > .2f) {
						if (sl2 == false) {
							psla2 = Instantiate (sla2, new Vector3 (transform.position.x, transform.position.y + 2, -10f), sla.transform.rotation) as GameObject;
							sl = true;
						}
					}

					if (tiempogolpe2 > 1) {
						tiempogolpe2 = 0;
						slah2 = false;

						sl2 = false;
					}
				}
				
				// Set by the third combo step: 0.2 s after the Kick, the slash effect is cloned
				// once (guarded by sl), and at 1 s the window closes and sl clears for the next
				// kick.
				if (slah == true) {
					tiempogolpe = tiempogolpe + 1.0f * Time.deltaTime;
					if (tiempogolpe > 0.2f) {
						if (sl == false) {
							psla = Instantiate (sla, new Vector3 (transform.position.x + .5f, transform.position.y + 1, -10.5f), sla.transform.rotation) as GameObject;
							sl = true;
						}
					}
					
					if (tiempogolpe > 1) {
						tiempogolpe = 0;
						slah = false;
						
						sl = false;
					}
				}

				if (bpspoder == true) {
					tiemposonidos3 = tiemposonidos3 + 1.0f * Time.deltaTime;
					if (tiemposonidos3 > 1) {
						Destroy (pspoder);
						bpspoder = false;
						tiemposonidos3 = 0;
					}
				}
		

				// An enemy special costs 35 health once and knocks the fighter down. Clearing
				// enemy.pespecial keeps it from applying again next frame, and cubrido is not
				// checked, so the shield does not stop it.
				if (enemy.pespecial == true) {


					vida = vida - 35;
					barravida.vida -= 35;
					anim["Recover"].speed = 2.0f;
					anim.CrossFade ("Recover");
					caido = true;
					enemy.pespecial = false;


				}

				// The pushback moves 0.1 units per frame rather than per second, so the distance
				// depends on frame rate. At 60 frames per second the one-second window moves about
				// 6 units, and the push stops once x is -11 or less.
				if (bmover == true) {
					tiempomover = tiempomover + 1.0f * Time.deltaTime;
					if (x > -11.0) {
						transform.position = new Vector3 (transform.position.x - .1f, transform.position.y, transform.position.z);
					}
					if (tiempomover > 1) {
						bmover = false;
						tiempomover = 0;
					}
				}
			

				// A knockdown lasts 1.7 s. The effect appears once at 1.2 s; at 1.7 s it is
				// destroyed, caido and golpeado clear, and enemy.iespecial is reset.
				if (caido == true) {
					tiempocaido = tiempocaido + 1.0f * Time.deltaTime;
					if (tiempocaido > 1.2f) {
						if (sncaido == false) {
							pcaido = Instantiate (scaido, new Vector3 (transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation) as GameObject;
							sncaido = true;
						}
					}
					if (tiempocaido > 1.7f) {
							enemy.iespecial = false ;

						Destroy (pcaido);
						caido = false;
						golpeado = false;
						tiempocaido = 0;
						sncaido = false;
					}
				}
				
				if (golpeado == true) {
					tiempogolpeado = tiempogolpeado + 1.0f * Time.deltaTime;
					if (tiempogolpeado > 0.3f) {
						
						golpeado = false;
						tiempogolpeado = 0;
					}
				}
				// The blast from a right swipe appears 0.6 s into the attack along with its
				// 50-energy cost, once thanks to poderlanzado, and the attack ends at 1 s. The
				// swipe only needs more than 50 energy, so 60 leaves 10 after the charge.
				if (ataque2 == true) {
					tiempoa2 = tiempoa2 + 1.0f * Time.deltaTime;
					if (tiempoa2 >  .6f) {
						if (poderlanzado == false) {
							
							pspoder = Instantiate (spoder, new Vector3 (transform.position.x + 1, transform.position.y +1.1f, -10f), spoder.transform.rotation) as GameObject;

							bpspoder = true;
							
							poder = poder - 50;
							barravida.vida3 -= 50;
							poderlanzado = true;
						}
					}
					if (tiempoa2 > 1) {
						ataque2 = false;
						tiempoa2 = 0;
						poderlanzado = false;
					}
				}
				

				
				
				// The special from an up swipe spawns two projectiles at 1.1 s, sets pespecial and
				// charges 150 energy (for example, 160 drops to 10). At 2.1 s the attack ends and
				// iespecial clears; this class clears pespecial only in Start.
				if (ataque3 == true) {
					tiempoa3 = tiempoa3 + 1.0f * Time.deltaTime;
					if (tiempoa3 > 1.1f) {
						if (ps2 == false) {
							pspoder2 = Instantiate (spoder2, new Vector3 (transform.position.x + 2.5f, transform.position.y, -10f), spoder3.transform.rotation) as GameObject;
							pspoder3 = Instantiate (spoder3, new Vector3 (transform.position.x + 2.5f, transform.position.y, -10f), spoder3.transform.rotation) as GameObject;
							pespecial = true;
							
							poder = poder - 150;
							barravida.vida3 -= 150;
							ps2 = true;
						}
					}
					if (tiempoa3 > 2.1f) {
						ataque3 = false;
						tiempoa3 = 0;
						ps2 = false;
						iespecial =false ;

					}
				}
				if (ataque4 == true) {
					tiempoa4 = tiempoa4 + 1.0f * Time.deltaTime;
					if (tiempoa4 > 1) {
						ataque4 = false;
						tiempoa4 = 0;
					}
				}

				if (ataque == true) {
					tiempoataque = tiempoataque + 1.0f * Time.deltaTime;
					if (tiempoataque > 0.7f) {
						ataque = false;
						tiempoataque = 0;
					}
				}

				
				// With no action running, the fighter idles only while x lies strictly between
				// game.xe - 2 and game.xe - 1, restoring camara2; anywhere else it runs forward
				// 0.1 units per frame. Example: with game.xe at 5 it stops between 3 and 4, but at
				// 4.5 it keeps running forward.
				if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
					if (x > game.xe - 2f && x < game.xe - 1) {
						anim.CrossFade ("Idle");
						camera3.SetActive (false);
						camara1.SetActive (false);				
						camara2.SetActive (true);	
						movecamera.posicion = true;
						corriendo = false;
						}
					else {
						anim.CrossFade ("Run");
						transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
				} 
				
			
				
					// Two stationary touches raise the shield, which needs more than 20 energy and
					// costs 20. Any other touch state clears cubrido, and so does the one-second
					// timer above, so holding both fingers down spawns another shield and costs
					// another 20 about once a second.
					if (Input.touchCount == 2 && Input.GetTouch (0).phase == TouchPhase.Stationary && Input.GetTouch (1).phase == TouchPhase.Stationary) {
								if (cubrido == false && poder > 20) {
									game.mensaje = "Escudo Activado";
									pecubriendo = Instantiate (ecubriendo, new Vector3 (transform.position.x, transform.position.y, -10f), ecubriendo.transform.rotation) as GameObject;
									cubrido = true;
									poder = poder - 20;
									barravida.vida3 -= 20;
									
								}
					}
				else {
					cubrido = false;
				}

				// Only the first touch is tracked. Its start is stored on Began, and on Ended the
				// vertical and horizontal travel are each compared with SwipMinY and SwipMinX.
				if (Input.touchCount > 0) { 
					var touch = Input.touches [0]; 
					if (touch.phase == TouchPhase.Began) { 
						PosicionInicial = touch.position; 
					}
					if (touch.phase == TouchPhase.Ended) { 
						var deltaY = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0)).magnitude;
						
						if (deltaY > SwipMinY) {
							float signo = Mathf.Sign (touch.position.y - PosicionInicial.y);
							if (signo > 0) { //Arriba
							
								// The energy attack is refused while either fighter's special is
								// active (enemy.iespecial, pespecial); the 150 energy it asks for
								// is taken later in the ataque3 timer.
								if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false && poder > 150 && enemy.iespecial == false && pespecial == false) {
									camera3.SetActive (true);
									camara1.SetActive (false);
									camara2.SetActive (false);
									anim.CrossFade ("Attack3");
									
									game.mensaje = string.Empty;
									pspuño = Instantiate (spuño, new Vector3 (transform.position.x + 2, transform.position.y, -10f), sespada.transform.rotation) as GameObject;
									bspuño = true;
									iespecial = true;
									ataque3 = true;
									
								}
								// From 50 to 150 energy neither the attack nor this message
								// fires.
								if (poder < 50) {
									game.mensaje = "Low Energy for this Attack";
								}
								
							} 
							if (signo < 0 && caido == false && golpeado == false && poder > 50) {//Abajo
							
							}
						}
						var deltaX = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0)).magnitude;
						// A right swipe starts ataque2, and the 50 energy is taken later in the
						// ataque2 timer. A diagonal swipe can pass both checks, but a special
						// started by its upward part sets ataque3, which blocks this one.
						if (deltaX > SwipMinX) {
							float signo = Mathf.Sign (touch.position.x - PosicionInicial.x);
							if (signo > 0) {
								
								if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false && poder > 50) {
									anim["Attack2"].speed = 2.0f;
									anim.CrossFade ("Attack2");
									ataque2 = true;
									psespada = Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, -10f), sespada.transform.rotation) as GameObject;
									bsespada = true;
									game.mensaje = string.Empty;
								}
								if (poder < 50) {
									game.mensaje = "Low Energy for this Attack";
								}
							}
							if (signo < 0) { 
							

							}
						}
						// A tap runs three separate ifs, but each step sets an attack flag that
						// fails the next step's guard, so one tap advances the combo by one step.
						// A tap during an action does nothing and leaves golpe unchanged.
						if (deltaX < SwipMinX && deltaY < SwipMinY) {
							if (golpe == 1) {
								if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
										
									anim["Attack1"].speed = 2.0f;
									game.mensaje = string.Empty;
									anim.CrossFade ("Attack1");
									ataque = true;
									slah = false ;
									golpe = 2;
								}
							}
							if (golpe == 2) {
								if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
									anim["Attack4"].speed = 2.0f;
									anim.CrossFade ("Attack4");
									ataque4 = true;
									game.mensaje = string.Empty;
									golpe = 3;
			
									psespada = Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, -10f), sespada.transform.rotation) as GameObject;
									bsespada = true;
								}
							}
							if (golpe == 3) {
									if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false) {
									
										anim.CrossFade ("Kick");
										ataque = true;
										golpe = 1;
										psespada = Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, -10f), sespada.transform.rotation) as GameObject;
									bsespada = true;
									slah = true;
									game.mensaje = string.Empty;
								}
							}
						}
					}
				}
			}
		} else {

			// On death perdio is set. The round moves on only if enemy.perdio is also set: after 2
			// s game.round is incremented, game.cadena is set and scene 1 is loaded.
			anim.CrossFade ("Death");
			perdio = true;
			if (enemy.perdio == true) {
				tiempoperder = tiempoperder + 1.0f * Time.deltaTime;
				if (tiempoperder > 2) {
					game.round = game.round + 1;
					game.cadena = "Doble Know";
					
					
					SceneManager.LoadScene (1);
					tiempoperder = 0;
				}
			}
		}
	}
	/// <summary>
	/// Hits are told apart by the other object's name, and "(Clone)" is the suffix Unity gives
	/// instantiated objects. No hit lands while knocked down, shielded or during the special.
	/// </summary>
	void OnCollisionEnter(Collision collision)

	{

		// Box03 and Box04 are light hits. They cancel any attack in progress, play Hit, start 0.3
		// s of hit stun, and take 5 from both the health field and the bar.
		if (collision.gameObject.name == "Box03" && caido == false && cubrido == false && ataque3 == false) {
			game.mensaje = string.Empty;
			ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0;
			tiempoa2 = 0;
			tiempoa4 = 0;
			poderlanzado = false;
			caido = false;
			anim.CrossFade ("Hit");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y+1, -10f), Sangrepokita.transform.rotation) as GameObject;
			vida -= 5;
			barravida.vida -= 5;
	}
		if (collision.gameObject.name == "Box04" && caido == false && cubrido == false && ataque3 == false) {
			game.mensaje = string.Empty;
			ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0;
			tiempoa2 = 0;
			tiempoa4 = 0;
			poderlanzado = false;
			caido = false;
			anim.CrossFade ("Hit");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y+1, -10f), Sangrepokita.transform.rotation) as GameObject;
			vida -= 5;
			barravida.vida -= 5;
		}
		// A slime ball knocks the fighter down, takes 35 health and starts the one-second pushback
		// through bmover.
		if (collision.gameObject.name == "SlimeBallMobile(Clone)" && caido == false && cubrido == false && ataque3 == false) {
			game.mensaje = string.Empty;
			ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0;
			tiempoa2 = 0;
			tiempoa4 = 0;
			poderlanzado = false;
			golpeado = false;
			anim.CrossFade ("Recover");
			caido = true;
			vida -= 35;
			barravida.vida -= 35;
			bmover = true;
		}
	}
}
