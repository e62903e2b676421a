/*
 * Stage 2's enemy, run once per frame: it writes its x to game2.xe, plays Win once controlador2
 * has lost, and otherwise takes 35 per fighter special, regains power and fires its own special
 * when game2.xw comes close. Start clears both its statics and its private state for each new
 * round.
 */
using UnityEngine;

public class enemy2 : MonoBehaviour
{
	public Animation anim;
	public static bool perdio;
	public static bool pespecial;
	public static bool iespecial;

	private float vida = 300f;
	private float poder = 256f;
	private float tiempopoder;
	private float tiempoa3;
	private bool ataque3;
	private bool ps2;

	void Start () {
		perdio = false;
		pespecial = false;
		iespecial = false;
		vida = 300f;
		poder = 256f;
		tiempopoder = 0f;
		tiempoa3 = 0f;
		ataque3 = false;
		ps2 = false;
	}

	void Update () {
		game2.xe = transform.position.x;
		if (vida > 0f) {
			if (controlador2.perdio) {
				anim.CrossFade ("Win");
			} else {
				if (controlador2.pespecial == true) {
					vida = vida - 35f;
					anim.CrossFade ("Recover");
					controlador2.pespecial = false;
				}
				tiempopoder = tiempopoder + 1f * Time.deltaTime;
				// tiempopoder keeps counting while power is full and resets only on a refill, so
				// after a long wait the first refill of 50 follows a spend on the very next frame.
				if (tiempopoder > 5f) {
					if (poder < 256f) {
						poder = poder + 50f;
						tiempopoder = 0f;
					}
				}
				if (ataque3 == false && poder >= 256f && iespecial == false && controlador2.iespecial == false) {
					if (game2.xw > game2.xe - 2f && game2.xw < game2.xe - 1f) {
						anim.CrossFade ("Attack3");
						iespecial = true;
						ataque3 = true;
					}
				}
				if (ataque3 == true) {
					tiempoa3 = tiempoa3 + 1f * Time.deltaTime;
					if (tiempoa3 > 1.1f) {
						if (ps2 == false) {
							pespecial = true;
							poder = poder - 150f;
							ps2 = true;
						}
					}
					if (tiempoa3 > 2.1f) {
						ataque3 = false;
						tiempoa3 = 0f;
						ps2 = false;
						iespecial = false;
					}
				}
			}
		} else {
			anim.CrossFade ("Death");
			perdio = true;
		}
	}
}
