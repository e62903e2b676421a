/*
 * Runs the stage 1 enemy each frame against controlador's public statics, publishing its x in
 * game.xe. Start resets the statics as well, since they outlive a rebuild of the stage. While
 * alive, it plays Win once controlador has lost; otherwise it takes 35 for each special the
 * fighter raises, clearing controlador.pespecial as it does, and runs a 2.1 s special of its own.
 * At zero life it plays Death and raises perdio every frame.
 */
using UnityEngine;

public class enemy : MonoBehaviour 
{
	public Animation anim;
	public static bool perdio = false;
	public static bool pespecial = false;
	public static bool iespecial ;
	private float vida = 300;
	private float poder = 256;
	private float tiempopoder;
	private float tiempoa3;
	private bool ataque3;
	private bool ps2 = false;

	void Start () 
	{
		perdio = false;
		pespecial = false;
		iespecial = false;
		vida = 300;
		poder = 256;
		tiempopoder = 0;
		tiempoa3 = 0;
		ataque3 = false;
		ps2 = false;
	}
	
	void Update()
	{
		game.xe = transform.position.x;
		if (vida > 0) {
			if (controlador.perdio == true) {
				anim.CrossFade ("Win");
			}
			else {
				if (controlador.pespecial == true) {
					vida = vida - 35;
					anim.CrossFade ("Recover");
					controlador.pespecial = false;
				}
				tiempopoder = tiempopoder + 1.0f * Time.deltaTime;
				if (tiempopoder > 5.0f) {
					if (poder < 256) {
						poder = poder + 50;
						tiempopoder = 0;
					}
				}
				// Needs full power, no special on either side, and game.xw strictly between xe - 2
				// and xe - 1: with the enemy at 4, that is 2 < xw < 3.
				if (ataque3 == false && poder >= 256 && iespecial == false && controlador.iespecial == false && game.xw > game.xe - 2f && game.xw < game.xe - 1) {
					anim.CrossFade ("Attack3");
					iespecial = true;
					ataque3 = true;
				}
				if (ataque3 == true) {
					tiempoa3 = tiempoa3 + 1.0f * Time.deltaTime;
					if (tiempoa3 > 1.1f) {
						if (ps2 == false) {
							pespecial = true;
							poder = poder - 150;
							ps2 = true;
						}
					}
					if (tiempoa3 > 2.1f) {
						ataque3 = false;
						tiempoa3 = 0;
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
