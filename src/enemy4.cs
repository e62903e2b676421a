/*
 * Stage 4's enemy, driven each frame by controlador4's and game4's statics. It loses 45 per
 * fighter special and, while its life lasts, alternates between waiting for full power and running
 * its own special; at zero life it shows Death and publishes perdio for the fighter's script.
 */
using UnityEngine;

public class enemy4 : MonoBehaviour
{
	public Animation anim;
	public static bool perdio = false;
	public static bool pespecial = false;
	public static bool iespecial = false;
	float vida = 300;
	float poder = 256;
	float tiempopoder = 0;
	float tiempoa3;
	bool ataque3;
	bool ps2;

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
		game4.xe = transform.position.x;
		if (vida > 0)
		{
			if(controlador4.perdio)
			{
				anim.CrossFade("Win");
			}
			else
			{
				if (controlador4.pespecial == true)
				{
					vida -= 45;
					anim.CrossFade("Recover");
					controlador4.pespecial = false;
				}
				tiempopoder += 1 * Time.deltaTime;
				// From 106 after a special, three refills of 50 restore 256, each needing the
				// timer past 5 s.
				if(tiempopoder>5 && poder<256)
				{
					poder += 50;
					tiempopoder = 0;
				}
				if (ataque3 == false && poder>=256 && iespecial==false && controlador4.iespecial==false && game4.xw > (game4.xe - 2) && game4.xw < (game4.xe - 1))
				{
					anim.CrossFade("Attack3");
					iespecial = true;
					ataque3 = true;
				}
				if (ataque3)
				{
					tiempoa3 += 1 * Time.deltaTime;
					if (tiempoa3 >1.1f && ps2==false)
					{
						pespecial = true;
						poder -= 150;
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
