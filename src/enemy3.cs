/*
 * Stage 3's enemy, updated each frame through game3's and controlador3's statics. Unlike stages 1
 * and 2 it takes 45 per fighter special, so its 300 life falls after 7 of them, with 6 leaving 30.
 * Power, the approach check and the special's timing follow the same rules as the other stages'
 * enemies.
 */
using UnityEngine;

public class enemy3 : MonoBehaviour {

	public Animation anim;
	public static bool perdio;
	public static bool pespecial;
	public static bool iespecial;
	private float vida = 300;
	private float poder = 256;
	private float tiempopoder;
	private float tiempoa3;
	private bool ataque3;
	private bool ps2;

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

	void Update ()
	{
		game3.xe = this.transform.position.x;
		if (vida > 0)
		{
			if (controlador3.perdio)
			{
				anim.CrossFade("Win");
			}
			else
			{
				if (controlador3.pespecial)
				{
					vida = vida - 45;
					anim.CrossFade("Recover");
					controlador3.pespecial = false;
				}
				tiempopoder = tiempopoder + (1 * Time.deltaTime);
				if (tiempopoder > 5 && poder < 256)
				{
					poder = poder + 50;
					tiempopoder = 0;
				}
				if (!ataque3 && poder >= 256 && !iespecial && !controlador3.iespecial
					&& game3.xw > game3.xe - 2 && game3.xw < game3.xe - 1)
				{
					anim.CrossFade("Attack3");
					iespecial = true;
					ataque3 = true;
				}
				if (ataque3)
				{
					tiempoa3 = tiempoa3 + (1 * Time.deltaTime);
					// At 1.1 s into Attack3 it raises pespecial once and pays 150, e.g. 256 to
					// 106; at 2.1 s the special ends and iespecial drops.
					if (tiempoa3 > 1.1f && !ps2)
					{
						pespecial = true;
						poder = poder - 150;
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
			}
		}
		else
		{
			anim.CrossFade("Death");
			perdio = true;
		}
	}
}
