/*
 * Stage 5's enemy, run each frame: it publishes its x in game5.xe, takes 35 per fighter special
 * while alive, and launches its own special with full power when game5.xw lies just left of it.
 * Start resets every static and private value, since a rebuild keeps the statics.
 */
using UnityEngine;

public class enemy5 : MonoBehaviour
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

	void Start()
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
		game5.xe = transform.position.x;
		// Once dead, it replays Death and sets perdio each frame; game5.xe still updates.
		if (vida > 0)
		{
			if (controlador5.perdio)
			{
				anim.CrossFade("Win");
			}
			else
			{
				if (controlador5.pespecial)
				{
					vida = vida - 35;
					anim.CrossFade("Recover");
					controlador5.pespecial = false;
				}
				tiempopoder = tiempopoder + 1 * Time.deltaTime;
				if (tiempopoder > 5 && poder < 256)
				{
					poder = poder + 50;
					tiempopoder = 0;
				}
				if (ataque3 == false && poder >= 256 && iespecial == false && controlador5.iespecial == false && game5.xw > game5.xe - 2 && game5.xw < (game5.xe - 1))
				{
					anim.CrossFade("Attack3");
					iespecial = true;
					ataque3 = true;
				}
				if (ataque3)
				{
					tiempoa3 = tiempoa3 + 1 * Time.deltaTime;
					if (tiempoa3 > 1.1 && ps2 == false)
					{
						pespecial = true;
						poder = poder - 150;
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
			}
		}
		else
		{
			anim.CrossFade("Death");
			perdio = true;
		}
	}
}
