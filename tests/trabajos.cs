/*
 * Drives each of the five stages through etapa and checks what the fighter and enemy scripts do:
 * movement, attacks, energy, shields, damage and the scenes that end a round. Every theory runs
 * once per stage, with tabla giving the values that differ. Tests run one at a time because the
 * scene list, touches and every stage's statics are process-wide, and nueva clears what a previous
 * test left. Checks read animations, statics by reflection, and the last line etapa printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class trabajos
{
	/// <summary>
	/// One stage's row: escudo is the shield gesture; mano and mano2 are hand objects whose hits
	/// each cost golpe life; proyectil hits for danio; especial is the damage of either side's
	/// special; round and final are the scenes for a new round and for the end of the run.
	/// </summary>
	public class fila
	{
		public string escudo, mano, mano2, proyectil;
		public float golpe, danio, especial;
		public int round, final;
	}

	// What differs from stage to stage.
	static readonly fila[] tabla =
	{
		null,
		new fila { escudo = "hold", mano = "Box03", mano2 = "Box04", golpe = 5, proyectil = "SlimeBallMobile(Clone)", danio = 35, especial = 35, round = 1, final = 6 },
		new fila { escudo = "drag", mano = "frost_monster:frost_monster:right_wrist", mano2 = "frost_monster:frost_monster:left_wrist", golpe = 5, proyectil = "FrostWave(Clone)", danio = 45, especial = 35, round = 3, final = 9 },
		new fila { escudo = "drag", mano = "Bip01_R_Finger3Nubp", mano2 = "Bip01_L_Finger3Nubp", golpe = 10, proyectil = "PhotonShotMobile(Clone)", danio = 55, especial = 45, round = 7, final = 12 },
		new fila { escudo = "hold", mano = "Bip01_L_Hand", mano2 = "Cylinder01", golpe = 15, proyectil = "BlackTrail(Clone)", danio = 65, especial = 45, round = 8, final = 2 },
		new fila { escudo = "hold", mano = "Bip02_R_Hand", mano2 = "Bip02_L_Hand", golpe = 5, proyectil = "ElectricBeam(Clone)", danio = 25, especial = 35, round = 10, final = 5 },
	};

	public static TheoryData<int> etapas = new TheoryData<int> { 1, 2, 3, 4, 5 };

	// A new run, as a new process starts it: the statics that no Start resets begin at zero.
	static etapa nueva(int numero)
	{
		// spawned is static and armar never empties it, so it is cleared before the stage is
		// built; the statics below are zeroed only after Awake and Start have run.
		SceneManager.spawned.Clear();
		var e = new etapa(numero) { salida = new StringWriter() };
		e.clase("game").GetField("palomitawarrio").SetValue(null, 0);
		e.clase("game").GetField("round").SetValue(null, 0);
		e.clase("game").GetField("mensaje").SetValue(null, null);
		e.clase("movecamera").GetField("posicion").SetValue(null, false);
		return e;
	}

	static float num(etapa e, string clase, string campo) => Convert.ToSingle(e.estatico(clase, campo));
	static bool flag(etapa e, string clase, string campo) => (bool)e.estatico(clase, campo);
	static string mensaje(etapa e) => (string)e.estatico("game", "mensaje");
	/// <summary>
	/// After a gesture, this is the line linea wrote for it.
	/// </summary>
	static string ultima(etapa e) => e.salida.ToString().TrimEnd().Split('\n').Last();
	static GameObject objeto(etapa e, string campo) => (GameObject)e.control.GetType().GetField(campo).GetValue(e.control);

	static void gestos(etapa e, params string[] nombres)
	{
		foreach (var nombre in nombres)
		{
			var partes = nombre.Split(' ', 2);
			e.gesto(partes[0], partes.Length > 1 ? partes[1] : null);
		}
	}

	static void hasta(etapa e, Func<bool> condicion)
	{
		// Up to 3600 frames, a minute of game time, then fails if the condition never held.
		for (int i = 0; i < 60 * 60 && !condicion(); i++)
		{
			e.cuadro();
		}
		Assert.True(condicion());
	}

	// Swipes up again and again until the enemy has lost; gives the number of specials that landed.
	static int vencer(etapa e)
	{
		// deslizar and cuadro print nothing and leave spawned alone, so it gathers every clone of
		// the fight; each swipe up gets a second of frames to land before the next.
		SceneManager.spawned.Clear();
		for (int i = 0; i < 300 && !flag(e, "enemy", "perdio"); i++)
		{
			e.deslizar(0, 300);
			for (int j = 0; j < 60 && !flag(e, "enemy", "perdio"); j++)
			{
				e.cuadro();
			}
		}
		Assert.True(flag(e, "enemy", "perdio"));
		return SceneManager.spawned.Count(c => c.name == "spoder2(Clone)");
	}

	static void derribar(etapa e)
	{
		// Hits until 300 life is gone: 60 hits at golpe 5, 20 at golpe 15.
		for (float vida = 300; vida > 0; vida -= tabla[e.numero].golpe)
		{
			e.gesto("hit", tabla[e.numero].mano);
		}
	}

	[Theory, MemberData(nameof(etapas))]
	public void inicio_del_round(int numero)
	{
		var e = nueva(numero);
		// Leftovers from a played round, which the rebuild below must wipe.
		e.clase("barravida").GetField("vida").SetValue(null, 1f);
		e.clase("barravida").GetField("vida2").SetValue(null, 9f);
		e.clase("barravida").GetField("vidadec").SetValue(null, 9f);
		e.clase("game").GetField("cadena").SetValue(null, "YOU WIN");
		e.armar();
		foreach (var letra in "ABCDEF")
		{
			var boton = (FastControls.Button)e.control.GetType().GetField("mButton" + letra, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(e.control);
			Assert.Equal("Button" + letra, boton.name);
		}
		Assert.True(objeto(e, "camara2").activeSelf);
		Assert.False(objeto(e, "camara1").activeSelf);
		Assert.False(objeto(e, "camera3").activeSelf);
		// Life 300 and energy 256, the values the other tests count down from.
		Assert.Equal(new[] { 300f, 0, 256, 0 }, new[] { "vida", "vida2", "vida3", "vidadec" }.Select(c => num(e, "barravida", c)));
		Assert.Equal("", e.estatico("game", "cadena"));
	}

	[Theory, MemberData(nameof(etapas))]
	public void llega_junto_al_enemigo(int numero)
	{
		var e = nueva(numero);
		gestos(e, "wait 1");
		Assert.Equal("Run", e.anim.playing);
		Assert.InRange(e.peleador.transform.position.x, -11f, -9.9f);
		gestos(e, "up");
		hasta(e, () => e.anim.playing == "Idle");
		// It stops between -2 and -1, the band enemy.Update needs for game.xw with the enemy at 0:
		// xe - 2 to xe - 1.
		Assert.InRange(e.peleador.transform.position.x, -2f, -1f);
		Assert.True(objeto(e, "camara2").activeSelf);
		Assert.False(objeto(e, "camera3").activeSelf);
		Assert.True(flag(e, "movecamera", "posicion"));
	}

	[Theory, MemberData(nameof(etapas))]
	public void combo_de_toques(int numero)
	{
		var e = nueva(numero);
		gestos(e, "tap");
		// Taps chain Attack1, Attack4 and Kick, each a second after the last.
		Assert.Equal("Attack1", e.anim.playing);
		gestos(e, "wait 1", "tap");
		Assert.Equal("Attack4", e.anim.playing);
		Assert.EndsWith("clones: sespada(Clone)", ultima(e));
		gestos(e, "wait 1", "tap");
		Assert.Equal("Kick", e.anim.playing);
		Assert.EndsWith("clones: sespada(Clone)", ultima(e));
		gestos(e, "wait 0.25");
		Assert.EndsWith("clones: sla(Clone)", ultima(e));
	}

	[Theory, MemberData(nameof(etapas))]
	public void deslizar_a_la_derecha(int numero)
	{
		var e = nueva(numero);
		gestos(e, "right");
		Assert.Equal("Attack2", e.anim.playing);
		Assert.EndsWith("clones: sespada(Clone)", ultima(e));
		gestos(e, "wait 0.6");
		Assert.EndsWith("clones: spoder(Clone)", ultima(e));
		// The right swipe costs 50 energy: 256 - 50 = 206.
		Assert.Equal(206, num(e, "barravida", "vida3"));
	}

	[Theory, MemberData(nameof(etapas))]
	public void especial(int numero)
	{
		var e = nueva(numero);
		gestos(e, "up");
		Assert.Equal("Attack3", e.anim.playing);
		Assert.True(objeto(e, "camera3").activeSelf);
		Assert.EndsWith("clones: spuño(Clone)", ultima(e));
		gestos(e, "wait 1.2");
		Assert.EndsWith("clones: spoder2(Clone) spoder3(Clone)", ultima(e));
		// The special costs 150 (256 - 150 = 106); the enemy takes it at once, playing Recover and
		// clearing controlador.pespecial.
		Assert.Equal(106, num(e, "barravida", "vida3"));
		Assert.Equal("Recover", e.animenemigo.playing);
		Assert.False(flag(e, "controlador", "pespecial"));
		gestos(e, "wait 1", "up");
		Assert.Equal("Run", e.anim.playing);
		Assert.EndsWith("clones:", ultima(e));
	}

	[Theory, MemberData(nameof(etapas))]
	public void poca_energia(int numero)
	{
		var e = nueva(numero);
		for (int i = 0; i < 11; i++)
		{
			// Eleven shields a frame apart cost 20 each: 256 - 11 * 20 = 36, too little for either
			// swipe.
			gestos(e, tabla[numero].escudo, "wait 0.02");
		}
		Assert.Equal(36, num(e, "barravida", "vida3"));
		foreach (var swipe in new[] { "up", "right" })
		{
			e.clase("game").GetField("mensaje").SetValue(null, null);
			gestos(e, swipe);
			Assert.Equal("Low Energy for this Attack", mensaje(e));
			Assert.Equal("Run", e.anim.playing);
			Assert.EndsWith("clones:", ultima(e));
		}
	}

	[Theory, MemberData(nameof(etapas))]
	public void con_50_de_energia_nada(int numero)
	{
		var e = nueva(numero);
		// Sets the controller's poder field rather than barravida.vida3; neither swipe then
		// attacks nor sets a message.
		etapa.poner(e.control, "poder", 50f);
		gestos(e, "up", "right");
		Assert.Null(mensaje(e));
		Assert.Equal("Run", e.anim.playing);
		Assert.EndsWith("clones:", ultima(e));
	}

	[Theory, MemberData(nameof(etapas))]
	public void escudo(int numero)
	{
		var e = nueva(numero);
		gestos(e, tabla[numero].escudo);
		Assert.Equal("Escudo Activado", mensaje(e));
		Assert.EndsWith("clones: ecubriendo(Clone)", ultima(e));
		// One shield costs 20: 256 - 20 = 236.
		Assert.Equal(236, num(e, "barravida", "vida3"));
		gestos(e, "hit " + tabla[numero].mano, "hit " + tabla[numero].proyectil);
		Assert.Equal(300, num(e, "barravida", "vida"));
		Assert.Equal("Run", e.anim.playing);
		// 61 one-frame gestures span just over a second; only one more shield goes up in them,
		// taking energy from 236 to 216 and spawning a fresh ecubriendo on the last.
		for (int i = 0; i < 61; i++)
		{
			gestos(e, tabla[numero].escudo);
		}
		Assert.Equal(216, num(e, "barravida", "vida3"));
		Assert.EndsWith("clones: ecubriendo(Clone)", ultima(e));
	}

	[Theory, MemberData(nameof(etapas))]
	public void energia(int numero)
	{
		var e = nueva(numero);
		gestos(e, "right", "wait 1");
		Assert.Equal(206, num(e, "barravida", "vida3"));
		// The 50 spent at the start have come back within about 5.7 s, and 6 s more do not push
		// past 256.
		gestos(e, "wait 4.7");
		Assert.Equal(256, num(e, "barravida", "vida3"));
		gestos(e, "wait 6");
		Assert.Equal(256, num(e, "barravida", "vida3"));
	}

	[Theory, MemberData(nameof(etapas))]
	public void golpe_cuerpo_a_cuerpo(int numero)
	{
		var e = nueva(numero);
		gestos(e, "hit " + tabla[numero].mano);
		Assert.Equal("Hit", e.anim.playing);
		Assert.EndsWith("clones: Sangrepokita(Clone)", ultima(e));
		gestos(e, "hit " + tabla[numero].mano2);
		// Both hand objects hurt, each by golpe, e.g. 300 - 2 * 5 = 290 on stage 1.
		Assert.Equal(300 - 2 * tabla[numero].golpe, num(e, "barravida", "vida"));
	}

	[Theory, MemberData(nameof(etapas))]
	public void golpe_de_proyectil(int numero)
	{
		var e = nueva(numero);
		gestos(e, "wait 2", "hit " + tabla[numero].proyectil);
		var x = e.peleador.transform.position.x;
		Assert.Equal("Recover", e.anim.playing);
		Assert.Equal(300 - tabla[numero].danio, num(e, "barravida", "vida"));
		gestos(e, "wait 1.6");
		Assert.Equal("Recover", e.anim.playing);
		// Recovering for 1.6 s pushes the fighter about 6 units back, and it runs again by 1.8 s.
		Assert.InRange(e.peleador.transform.position.x, x - 6.2f, x - 5.8f);
		gestos(e, "wait 0.2");
		Assert.Equal("Run", e.anim.playing);
	}

	[Theory, MemberData(nameof(etapas))]
	public void especial_del_enemigo(int numero)
	{
		var e = nueva(numero);
		hasta(e, () => flag(e, "enemy", "pespecial"));
		// One frame after the enemy raises pespecial, the fighter has taken especial and the flag
		// is down.
		e.cuadro();
		Assert.Equal("Recover", e.anim.playing);
		Assert.Equal(300 - tabla[numero].especial, num(e, "barravida", "vida"));
		Assert.False(flag(e, "enemy", "pespecial"));
		gestos(e, "wait 1.6");
		Assert.Equal("Recover", e.anim.playing);
		gestos(e, "wait 0.2");
		Assert.Equal("Idle", e.anim.playing);
		Assert.Equal(300 - tabla[numero].especial, num(e, "barravida", "vida"));
	}

	[Theory, MemberData(nameof(etapas))]
	public void round_ganado(int numero)
	{
		var e = nueva(numero);
		// The first win plays Win, counts palomitawarrio 1 and 2.1 s later asks for the round
		// scene, which rebuilds; the second asks for final and ends the run.
		vencer(e);
		e.cuadro();
		Assert.Equal("Win", e.anim.playing);
		Assert.Equal(1, e.estatico("game", "palomitawarrio"));
		gestos(e, "wait 2.1");
		Assert.Contains("escena " + tabla[numero].round + " round=1 cadena=\"YOU WIN\"", e.salida.ToString());
		Assert.False(e.terminada);
		vencer(e);
		gestos(e, "wait 2.1");
		Assert.Contains("escena " + tabla[numero].final + " ", e.salida.ToString());
		Assert.True(e.terminada);
	}

	[Theory, MemberData(nameof(etapas))]
	public void round_perdido(int numero)
	{
		var e = nueva(numero);
		derribar(e);
		e.cuadro();
		Assert.Equal("Death", e.anim.playing);
		Assert.True(flag(e, "controlador", "perdio"));
		Assert.Equal("Win", e.animenemigo.playing);
		gestos(e, "wait 3");
		Assert.DoesNotContain("escena", e.salida.ToString());
	}

	[Theory, MemberData(nameof(etapas))]
	public void doble_knock_out(int numero)
	{
		var e = nueva(numero);
		// The enemy's last special lands while the fighter's own special keeps it from being hit,
		// so the test puts the enemy down by its published flag.
		e.clase("enemy").GetField("perdio").SetValue(null, true);
		derribar(e);
		// With both sides down, the scene comes between 1.9 and 2.1 s later, with cadena Doble
		// Know.
		gestos(e, "wait 1.9");
		Assert.Equal("Death", e.anim.playing);
		Assert.DoesNotContain("escena", e.salida.ToString());
		gestos(e, "wait 0.2");
		Assert.Contains("escena " + tabla[numero].round + " round=1 cadena=\"Doble Know\"", e.salida.ToString());
	}

	[Theory, MemberData(nameof(etapas))]
	public void el_enemigo(int numero)
	{
		var e = nueva(numero);
		// Set true before the rebuild; enemy.Start clears them, since a true iespecial would keep
		// the enemy's special from ever starting.
		foreach (var campo in new[] { "perdio", "pespecial", "iespecial" })
		{
			e.clase("enemy").GetField(campo).SetValue(null, true);
		}
		e.armar();
		// Moved to x = 4, the enemy wants game.xw between 2 and 3, which is where the fighter
		// stops.
		e.enemigo.transform.position = new Vector3(4, 0, 0);
		gestos(e, "wait 1");
		Assert.Equal(4, num(e, "game", "xe"));
		Assert.Equal("Run", e.anim.playing);
		Assert.Equal(300, num(e, "barravida", "vida"));
		Assert.Null(e.animenemigo.playing);
		hasta(e, () => e.anim.playing == "Idle");
		Assert.InRange(e.peleador.transform.position.x, 2f, 3f);
		e.cuadro();
		Assert.Equal("Attack3", e.animenemigo.playing);
		Assert.True(flag(e, "enemy", "iespecial"));
		// Fighter specials needed: 300 / 35 rounds up to 9, and 300 / 45 to 7.
		Assert.Equal(Math.Ceiling(300 / tabla[numero].especial), vencer(e));
		e.cuadro();
		Assert.Equal("Death", e.animenemigo.playing);
	}

	[Theory, MemberData(nameof(etapas))]
	public void toque_durante_un_ataque_se_pierde(int numero)
	{
		var e = nueva(numero);
		// A tap 0.3 s into Attack1 is dropped; a tap 0.5 s later continues to Attack4.
		gestos(e, "tap", "wait 0.3", "tap");
		Assert.Equal("Attack1", e.anim.playing);
		Assert.EndsWith("clones:", ultima(e));
		gestos(e, "wait 0.5", "tap");
		Assert.Equal("Attack4", e.anim.playing);
	}

	[Theory, MemberData(nameof(etapas))]
	public void especial_rechazado_durante_el_del_enemigo(int numero)
	{
		var e = nueva(numero);
		hasta(e, () => flag(e, "enemy", "iespecial"));
		gestos(e, "up");
		Assert.NotEqual("Attack3", e.anim.playing);
		Assert.EndsWith("clones:", ultima(e));
	}

	[Theory, MemberData(nameof(etapas))]
	public void golpe_ignorado_caido_o_en_especial(int numero)
	{
		var e = nueva(numero);
		// A hand hit right after a projectile costs nothing while Recover plays, and after
		// recovery a hand hit during the fighter's own special costs nothing either.
		gestos(e, "hit " + tabla[numero].proyectil, "hit " + tabla[numero].mano);
		Assert.Equal(300 - tabla[numero].danio, num(e, "barravida", "vida"));
		Assert.Equal("Recover", e.anim.playing);
		gestos(e, "wait 1.8", "up", "hit " + tabla[numero].mano2);
		Assert.Equal(300 - tabla[numero].danio, num(e, "barravida", "vida"));
		Assert.Equal("Attack3", e.anim.playing);
	}

	[Theory, MemberData(nameof(etapas))]
	public void el_deslizamiento_para_en_menos_11(int numero)
	{
		var e = nueva(numero);
		gestos(e, "hit " + tabla[numero].proyectil, "wait 1");
		// Starting from -10, the slide after a projectile stops near -11 within a second.
		Assert.InRange(e.peleador.transform.position.x, -11.1f, -10.95f);
	}

	[Theory, MemberData(nameof(etapas))]
	public void el_enemigo_no_empieza_su_especial(int numero)
	{
		var e = nueva(numero);
		gestos(e, "wait 2");
		// From 106, three refills of 50 reach 256; the enemy's timer keeps counting while power is
		// full, so the first can come at once and the other two take over 5 s each, which fits the
		// gap of some 10 to 12 s checked here.
		Assert.False(flag(e, "enemy", "iespecial"));
		hasta(e, () => flag(e, "enemy", "pespecial"));
		gestos(e, "wait 1.1");
		for (int i = 0; i < 60 * 10; i++)
		{
			e.cuadro();
			Assert.False(flag(e, "enemy", "iespecial"));
		}
		Assert.Equal("Idle", e.anim.playing);
		gestos(e, "wait 1");
		Assert.True(flag(e, "enemy", "iespecial"));
	}
}
