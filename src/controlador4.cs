/*
 * Drives a touch-controlled fighter in a duel scene. Start resets this fighter's state and several
 * shared static values, Update runs a per-frame state machine, and OnCollisionEnter applies
 * incoming hits. Most actions pair a bool flag with a float timer that Update advances by
 * Time.deltaTime and clears after a fixed number of seconds; while any attack, hit or knockdown
 * flag is set, new input and the idle/run logic are locked out. Health and energy are kept locally
 * and mirrored into barravida4's static fields, while statics on game4, enemy4 and movecamera4
 * carry positions, messages, round results and special-attack flags between classes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FastControls;
public class controlador4 : MonoBehaviour
{
	public FastControlsRenderer fastControlsRenderer;
	private Button mButtonA;
	private Button mButtonB;
	private Button mButtonC;
	private Button mButtonD;
	private Button mButtonE;
	private Button mButtonF;
	public Animation anim;
	public GameObject camara1;
	public GameObject camara2;
	public GameObject camera3;
	public GameObject sespada;
	public GameObject spuño;
	private GameObject psespada;
	private GameObject pspuño;
	public GameObject spatada;
	private GameObject pspatada;
	public GameObject spoder;
	private GameObject pspoder;
	public GameObject spoder2;
	private GameObject pspoder2;
	public GameObject ecubriendo;
	private GameObject pecubriendo;
	public GameObject scaido;
	private GameObject pcaido;
	public GameObject sla;
	private GameObject psla;
	public GameObject spoder3;
	private GameObject pspoder3;
	public GameObject sla2;
	private GameObject psla2;
	bool ps2;
	float tiempocubrio;
	/// <summary>
	/// Counts seconds after a round ends; a scene is loaded once it passes 2.
	/// </summary>
	float tiempoperder = 0;
	/// <summary>
	/// Static so other classes can see that this fighter's health reached zero; set every frame in
	/// the death branch of Update.
	/// </summary>
	public static bool perdio = false;
	/// <summary>
	/// Step of the tap combo, cycling 1, 2, 3, then back to 1.
	/// </summary>
	private int golpe = 1;
	/// <summary>
	/// Screen position where the first touch began, kept until that touch ends so the swipe
	/// distance can be measured.
	/// </summary>
	Vector2 PosicionInicial;
	[SerializeField] private float SwipMinY;
	[SerializeField] private float SwipMinX;
	/// <summary>
	/// Health, mirrored in barravida4.vida; Update switches to the death branch once it is no
	/// longer above 0.
	/// </summary>
	float vida = 300;
	/// <summary>
	/// Energy, capped at 256 and mirrored in barravida4.vida3; every spend or regain changes both
	/// by the same amount.
	/// </summary>
	float poder = 256;
	float tiempoataque = 0;
	bool ataque = false;
	float tiemposonidos = 0;
	float tiemposonidos2 = 0;
	float tiemposonidos3 = 0;
	float tiempopoder = 0;
	public static float y;
	public static float z;
	int palomita = 0;
	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;
	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
	private GameObject psangremaso;
	/// <summary>
	/// Makes the win counter increase only once per scene, even though the win branch runs every
	/// frame.
	/// </summary>
	bool ganado;
	bool golpeado = false;
	float tiempogolpeado;
	float tiempocaido;
	bool caido;
	bool corriendo;
	bool cubriendo;
	bool cubrido;
	bool bsespada = false;
	bool bspuño;
	bool bpspoder;
	bool poderlanzado;
	/// <summary>
	/// Raised 1.1 seconds into the special attack. Within this class only Start clears it, and the
	/// swipe-up gate refuses a new special while it is true.
	/// </summary>
	public static bool pespecial = false;
	bool slah;
	bool slah2;
	float tiempogolpe;
	float tiempogolpe2;
	bool ataque2;
	bool ataque3;
	bool ataque4;
	float tiempoa1;
	float tiempoa2;
	float tiempoa3;
	float tiempoa4;
	bool sl;
	bool sl2;
	bool bmover;
	float tiempomover;
	bool sncaido;
	/// <summary>
	/// Static copy of this fighter's x position, refreshed every frame while the round is live.
	/// </summary>
	public static float x = 0;
	/// <summary>
	/// True from the swipe that starts the special until Attack3 ends.
	/// </summary>
	public static bool iespecial = false;


	// Use this for initialization
	void Awake()
	{
		if (fastControlsRenderer != null)
		{
			
			// Buttons are looked up once by name, only when a renderer is assigned in the
			// Inspector.
			mButtonA = fastControlsRenderer.GetButtonByName("ButtonA");
			mButtonB = fastControlsRenderer.GetButtonByName("ButtonB");
			mButtonC = fastControlsRenderer.GetButtonByName("ButtonC");
			mButtonD = fastControlsRenderer.GetButtonByName("ButtonD");
			mButtonE = fastControlsRenderer.GetButtonByName("ButtonE");
			mButtonF = fastControlsRenderer.GetButtonByName("ButtonF");
			
		}
	}
	void Start()
	{
		// Static flags outlive a scene load, so they are cleared here at the start of every round.
		pespecial = false;
		camera3.SetActive (false);
		camara1.SetActive (false);
		camara2.SetActive (true);
		iespecial = false;
		poderlanzado = false;
		ps2 = false;
		game4.cadena = string.Empty;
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
		// Resets the bar values to match vida and poder below: 300 health and 256 energy.
		barravida4.vida = 300;
		barravida4.vida2 = 0;
		barravida4.vida3 = 256;

		barravida4.vidadec = 0;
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
		if (vida > 0)
		{

			if(enemy4.perdio)
			{
				// The enemy has lost: this branch ignores all input and only plays the win
				// sequence.
				anim.CrossFade("Win");
				if(ganado==false)
				{
					game4.palomitawarrio+=1;
					ganado = true;
				}
				// The counter reaches 2 on a second win, which leads to scene 2 after a 2-second
				// delay. A first win instead increments the round and goes to scene 8 with "YOU
				// WIN".
				if(game4.palomitawarrio>1)
				{
					tiempoperder += 1 * Time.deltaTime;
					if (tiempoperder > 2)
					{
						SceneManager.LoadScene(2);
						tiempoperder = 0;
					}
				}
				else
				{
					tiempoperder += 1 * Time.deltaTime;
					if (tiempoperder > 2)
					{
						game4.round++;
						game4.cadena = "YOU WIN";
						SceneManager.LoadScene(8);
						tiempoperder = 0;
					}
				}

			}
			else
			{
						// The regen timer only advances while energy is below full. For example,
						// at 226 energy it regains 50 after 5 seconds, giving 276, which is
						// clamped to 256.
						if (poder < 256)
						{
							tiempopoder += 1 * Time.deltaTime;
						}
			// Regains 50 energy every 5 seconds while below 256, up to 256; the timer only runs
			// while below 256.
			if(tiempopoder>5 && poder<256)
			{
				poder += 50;
				barravida4.vida3 += 50;
				tiempopoder = 0;
				if (poder > 256)
				{
					poder = 256;
					barravida4.vida3 = 256;
				}
			}

			// Both copies of the position are published before any movement this frame, so other
			// scripts see the position from before this frame's move.
			x = transform.position.x;
			game4.xw = transform.position.x;
			// Each sound-effect instance is destroyed after about 1 second, tracked by its own
			// flag and timer.
			if (bspuño)
			{
				tiemposonidos += 1 * Time.deltaTime;
				if (tiemposonidos > 1)
				{
					Destroy(pspuño);
					bspuño = false;
					tiemposonidos = 0;
				}
			}
		

			// Clears the shield flag after 1 second. If both fingers are still held, the shield
			// code below then spawns another shield and charges 20 more energy, so holding costs
			// about 20 energy per second.
			if (cubrido)
			{
				tiempocubrio += 1 * Time.deltaTime;
				if (tiempocubrio > 1)
				{
					cubrido = false;
					tiempocubrio = 0;
				}
			}

			if (bsespada)
			{
				tiemposonidos2 += 1 * Time.deltaTime;
				if (tiemposonidos2 > 1)
				{
					Destroy(psespada);
					bsespada = false;
					tiemposonidos2 = 0;
				}
			}

			if (slah2)
			{
				tiempogolpe2 += 1 * Time.deltaTime;
				if (tiempogolpe2 > .2f && sl2 == false)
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

			//slash
			if (slah)
			{
				tiempogolpe += 1 * Time.deltaTime;
				if (tiempogolpe > .2f && sl == false)
				{
					
					psla = (GameObject)Instantiate(sla, new Vector3(transform.position.x + .5f, transform.position.y + 1, -10.5f), sla.transform.rotation);
					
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
				tiemposonidos3 += 1 * Time.deltaTime;
				if (tiemposonidos3 > 1)
				{
					Destroy(pspoder);
					bpspoder = false;
					tiemposonidos3 = 0;
				}
			}
			

			// The enemy's special hits once: 45 damage and a knockdown, then the enemy's flag is
			// cleared so it is not applied again on the next frame.
			if (enemy4.pespecial == true)
			{
				vida -= 45;
				barravida4.vida -= 45;
				anim["Recover"].speed = 2;
				anim.CrossFade("Recover");
				caido = true;
				enemy4.pespecial = false;
			}


			// Knockback slide. For 1 second the fighter moves 0.1 units left each frame, but only
			// while x is above -11. It runs at round start because Start sets bmover, and again
			// after a BlackTrail hit.
			if (bmover == true)
			{
				tiempomover += 1 * Time.deltaTime;
				if (x > -11)
				{
					transform.position = new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z);
				}
				if (tiempomover > 1)
				{
					
					bmover = false;
					tiempomover = 0;
					
				}
			}
			if (caido)
			{
				// The knockdown lasts 1.7 seconds. The scaido effect spawns once at 1.2 seconds,
				// and at the end the enemy's special flag, the knockdown and the hit stun are all
				// cleared.
				tiempocaido += 1 * Time.deltaTime;
				if (tiempocaido > 1.2f && sncaido == false)
				{

					pcaido = (GameObject)Instantiate(scaido, new Vector3(transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);	
					sncaido = true;
				}

				if (tiempocaido > 1.7f)
				{
					enemy4.iespecial = false;
					Destroy(pcaido);
					caido = false;
					golpeado = false;
					tiempocaido = 0;
					sncaido = false;
				}
			}

			// A normal hit stuns the fighter for 0.3 seconds, during which no new action can
			// start.
			if (golpeado)
			{
				tiempogolpeado += 1 * Time.deltaTime;
				if (tiempogolpeado > .3f)
				{
					golpeado = false;
					tiempogolpeado = 0;
				}
			}
	
			if (ataque2)
			{
				tiempoa2 += 1 * Time.deltaTime;
				// The energy attack fires once, 0.6 seconds into Attack2, and costs 50 energy.
				if (tiempoa2 > .6f && poderlanzado == false)
				{
					pspoder = (GameObject)Instantiate(spoder, new Vector3(transform.position.x + 1, transform.position.y + 1.1f, -10), spoder.transform.rotation);
					bpspoder = true;
					poder -= 50;
					barravida4.vida3 -= 50;
					poderlanzado = true;
				}
				// The poderlanzado reset lets the next Attack2 fire its energy attack again.
				if (tiempoa2 > 1)
				{
					ataque2 = false;
					tiempoa2 = 0;
					poderlanzado = false;

				}
			}


			if (ataque3)
			{
				tiempoa3 += 1 * Time.deltaTime;
				// The special effects appear 1.1 seconds into Attack3 and cost 150 energy.
				if (tiempoa3 >1.1f && ps2==false)
				{
					pspoder2 = (GameObject)Instantiate(spoder2, new Vector3(transform.position.x + 2.5f, transform.position.y, -10), spoder3.transform.rotation);
					pspoder3 = (GameObject)Instantiate(spoder3, new Vector3(transform.position.x + 2.5f, transform.position.y, -10), spoder3.transform.rotation);
					pespecial = true;
					poder -= 150;
					barravida4.vida3 -= 150;
					ps2 = true;

				}
				// The special ends 2.1 seconds after the swipe, which releases the camera and
				// input lock.
				if (tiempoa3 > 2.1f)
				{
					ataque3 = false;
					tiempoa3 = 0;
					ps2 = false;
					iespecial = false;
				}
			}



			if (ataque4)
			{
				tiempoa4 += 1 * Time.deltaTime;
				
				if (tiempoa4 > 1)
				{
					ataque4 = false;
					tiempoa4 = 0;
				}
			}
				

			if (ataque)
			{
				tiempoataque += 1 * Time.deltaTime;
				if (tiempoataque > .7f)
				{
					ataque = false;
					tiempoataque = 0;
				}
			}


			// When nothing is busy, the fighter stands idle only while x is strictly inside
			// (game4.xe - 2, game4.xe - 1). For example, with xe = 5 it idles between 3 and 4;
			// anywhere else it plays Run and moves +0.1 per frame.
			if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
			{


				if (x > (game4.xe - 2) && x < (game4.xe - 1))
				{
					anim.CrossFade("Idle");
					camera3.SetActive (false);
					camara1.SetActive (false);
					camara2.SetActive (true);
					movecamera4.posicion = true;	
					corriendo = false;
				}
				else
				{
					anim.CrossFade("Run");
					transform.position = new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z);
					corriendo = true;
				}
			}


			// The shield needs exactly two touches, both stationary, plus no active shield and
			// more than 20 energy; any other touch state drops the shield flag at once.
			if (Input.touchCount == 2)
			{
				if(Input.GetTouch(0).phase==TouchPhase.Stationary)
				{
					if(Input.GetTouch(1).phase==TouchPhase.Stationary)
					{
						if (cubrido == false && poder>20)
						{
							game4.mensaje="Escudo Activado";
							
							pecubriendo = (GameObject)Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -10), ecubriendo.transform.rotation);
							cubrido = true;
							poder -= 20;
							barravida4.vida3 -= 20;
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

			// Only the first touch is read as a swipe or tap: its start is stored on Began and the
			// gesture is classified on Ended.
			if (Input.touchCount > 0)
			{
				Touch touch = Input.touches[0];

						if (touch.phase == TouchPhase.Began)
						{
							PosicionInicial = touch.position;

						}


						if (touch.phase == TouchPhase.Ended)
						{
							// Vertical and horizontal distances are measured separately, so a
							// diagonal swipe can pass both thresholds.
							float DistanciaY = (new Vector3(0, touch.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude;
							if (DistanciaY > SwipMinY)
							{
								float signo = Mathf.Sign(touch.position.y - PosicionInicial.y);
								if (signo > 0)
								{
							
									// The special needs every action flag clear, more than 150
									// energy, and no special active on either side.
									if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false && poder>150 && enemy4.iespecial==false && pespecial==false)
									{
									camera3.SetActive (true);
									camara1.SetActive (false);
									camara2.SetActive (false);
									anim.CrossFade("Attack3");
									game4.mensaje=string.Empty;
									pspuño = (GameObject)Instantiate(spuño, new Vector3(transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);
									bspuño = true;

									iespecial = true;
									ataque3 = true;
										
									}
									// From 50 to 150 energy nothing fires and no warning is shown,
									// because the special needs more than 150 and the message
									// needs less than 50.
									if(poder<50)
									{
										game4.mensaje="Low Energy for this Attack";
									}
									
								}
								if (signo < 0 && golpeado == false && caido == false && poder>50)
								{

								}
							}


							float DistanciaX = (new Vector3(touch.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;
							// After a successful upward special, ataque3 is already set, so a
							// diagonal swipe cannot also fire Attack2. If the special was refused,
							// for example at 100 energy, the same swipe can still start Attack2.
							if (DistanciaX > SwipMinX)
							{
								float signo = Mathf.Sign(touch.position.x - PosicionInicial.x);
								if (signo > 0)
								{
								
								// Attack2 needs more than 50 energy; its 50 cost is charged later,
								// when the energy attack fires.
								if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false && poder>50)
									{
										anim["Attack2"].speed = 2;
										anim.CrossFade("Attack2");

										ataque2 = true;
									psespada = (GameObject)Instantiate(sespada, new Vector3(transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);
									bsespada = true;
									game4.mensaje=string.Empty;
									}
								if(poder<50)
								{
									game4.mensaje="Low Energy for this Attack";
								}

								}
								if (signo < 0)
								{
								}
							}





					// A tap is a touch that moved less than both thresholds. The three step checks
					// run in sequence, but each step sets an action flag, so the next check fails
					// in the same frame and each tap advances the combo by exactly one step.
					if (DistanciaY < SwipMinY && DistanciaX < SwipMinX)
					{
						if (golpe == 1)
						{
							if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
							{
								anim["Attack1"].speed = 2;
								game4.mensaje=string.Empty;
								anim.CrossFade("Attack1");

								ataque = true;
								slah = false;

								golpe = 2;
							}
						}

						if (golpe == 2)
						{
							if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
							{
								anim["Attack4"].speed = 2;
								anim.CrossFade("Attack4");

								ataque4 = true;
							game4.mensaje=string.Empty;
								golpe = 3;	
								psespada = (GameObject)Instantiate(sespada, new Vector3(transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);
								bsespada = true;
							}
						}

						// The Kick locks input through ataque for 0.7 seconds and starts the
						// delayed slash through slah.
						if (golpe == 3)
						{
							if (ataque == false && ataque2 == false && ataque3 == false && ataque4 == false && golpeado == false && caido == false)
							{
								anim.CrossFade("Kick");

								ataque = true;
								golpe = 1;
								psespada = (GameObject)Instantiate(sespada, new Vector3(transform.position.x + 2, transform.position.y, -10), sespada.transform.rotation);
								bsespada = true;
								slah = true;
							game4.mensaje=string.Empty;
							}
						}

					}
				}
			}
			}
		}
		else
		{
			
			// The death branch runs every frame once health is gone. The round only advances, with
			// "Doble Know", if the enemy has also lost; otherwise this fighter stays on Death.
			anim.CrossFade("Death");
			perdio = true;
			if(enemy4.perdio)
			{
				tiempoperder += 1 * Time.deltaTime;
				if (tiempoperder > 2)
				{
					game4.round++;
					game4.cadena = "Doble Know";
					SceneManager.LoadScene(8);
					tiempoperder = 0;
				}
			}
		}
	}



	/// <summary>
	/// Hits are recognised by the name of the colliding object. Each is ignored while the fighter
	/// is down, shielded or performing the special.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{

		if (collision.gameObject.name == "Bip01_L_Hand" && caido == false && cubrido==false && ataque3==false)
		{
			game4.mensaje=string.Empty;
			ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0;
			tiempoa2 = 0;
			tiempoa4 = 0;
			// Clearing the attack timers and poderlanzado cancels any attack in progress. An
			// Attack2 interrupted before 0.6 seconds therefore never fires its energy attack and
			// never charges energy.
			poderlanzado = false;
			caido = false;
			anim.CrossFade("Hit");

			golpeado = true;
			pSangrepokita = (GameObject)Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -10), Sangrepokita.transform.rotation);
			vida -= 15;
			barravida4.vida -= 15;

		}


		// Same handling as the hand hit: cancel the attack, stun for 0.3 seconds and take 15
		// damage.
		if (collision.gameObject.name == "Cylinder01" && caido == false && cubrido==false && ataque3==false)
		{
			game4.mensaje=string.Empty;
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
			pSangrepokita = (GameObject)Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -10), Sangrepokita.transform.rotation);
			vida -= 15;
			barravida4.vida -= 15;

		}



		// Unless shielded, this hit deals 65 damage, knocks the warrior down and starts the
		// knockback slide.
		if (collision.gameObject.name == "BlackTrail(Clone)" && caido == false && cubrido == false && ataque3==false)
		{

			game4.mensaje=string.Empty;

			ataque = false;
			ataque2 = false;
			ataque3 = false;
			ataque4 = false;
			tiempoataque = 0;
			tiempoa2 = 0;
			tiempoa4 = 0;
			poderlanzado = false;
			// The knockdown path clears the hit stun and uses caido instead, so the 1.7-second
			// knockdown timer alone decides when control returns.
			golpeado = false;
			anim.CrossFade("Recover");
			caido = true;

			vida -= 65;
			barravida4.vida -= 65;

			bmover = true;
		}

	
	}
}
