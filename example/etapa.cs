// The start plays the Unity engine's part for one stage: it builds the stage's objects as its
// scene would, feeds touches and collisions, and calls Awake, Start and Update each frame.
// Blank placeholder objects stand in for the engine's art, and the collisions that the gestures
// report stand in for its physics.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using FastControls;
using UnityEngine;
using UnityEngine.SceneManagement;

public class etapa
{
	/// <summary>
	/// Scene that starts another round, indexed by numero - 1: cuadro rebuilds the stage on this
	/// scene and ends the run on any other, e.g. stage 3 rebuilds on scene 7.
	/// </summary>
	public static readonly int[] escenasround = { 1, 3, 7, 8, 10 };

	public readonly int numero;
	public GameObject peleador;
	public GameObject enemigo;
	public Component control;
	public Animation anim;
	public Animation animenemigo;
	public float tiempo;
	public bool terminada;
	public TextWriter salida = Console.Out;
	/// <summary>
	/// Set when a scene is requested, so deslizar and esperar stop sending frames after it.
	/// </summary>
	private bool cargada;

	public etapa(int numero)
	{
		this.numero = numero;
		armar();
	}

	/// <summary>
	/// Stage 1 uses the bare names and the others add their number, so "game" gives game3 for stage
	/// 3. Types come from controlador's assembly, and an unknown name gives null.
	/// </summary>
	public Type clase(string nombre)
	{
		return typeof(controlador).Assembly.GetType(nombre + (numero == 1 ? "" : numero.ToString()));
	}

	public object estatico(string nombre, string campo)
	{
		return clase(nombre).GetField(campo).GetValue(null);
	}

	public void armar()
	{
		// Resets the static engine state an earlier round left, since armar also rebuilds a stage
		// mid-run; tiempo is kept, so printed times run on across rounds.
		SceneManager.objects.Clear();
		SceneManager.requested = null;
		Input.touches = new Touch[0];

		peleador = new GameObject("peleador");
		peleador.transform.position = new Vector3(-10, 0, 0);
		control = peleador.AddComponent(clase("controlador"));
		var controles = peleador.AddComponent<FastControlsRenderer>();
		foreach (var letra in "ABCDEF")
		{
			controles.buttons.Add(new Button { name = "Button" + letra });
		}
		poner(control, "fastControlsRenderer", controles);
		anim = peleador.AddComponent<Animation>();
		poner(control, "anim", anim);
		// Each public GameObject field the controller declares gets an empty placeholder named
		// after the field.
		foreach (var campo in clase("controlador").GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (campo.FieldType == typeof(GameObject))
			{
				campo.SetValue(control, new GameObject(campo.Name));
			}
		}
		// Swipes from gesto move 300 along one axis and taps move 0, on either side of these
		// thresholds.
		poner(control, "SwipMinX", 100f);
		poner(control, "SwipMinY", 100f);

		enemigo = new GameObject("enemigo");
		animenemigo = enemigo.AddComponent<Animation>();
		poner(enemigo.AddComponent(clase("enemy")), "anim", animenemigo);

		// Awake reaches every object before any Start; the loops walk a copy because each new
		// GameObject adds itself to SceneManager.objects.
		foreach (var objeto in SceneManager.objects.ToList())
		{
			objeto.SendMessage("Awake");
		}
		foreach (var objeto in SceneManager.objects.ToList())
		{
			objeto.SendMessage("Start");
		}
	}

	public static void poner(object componente, string campo, object valor)
	{
		// Finds public or private instance fields; a wrong name gives null from GetField, and
		// SetValue then throws.
		componente.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(componente, valor);
	}

	public void cuadro(params Touch[] toques)
	{
		// Frames last exactly 1/60 s, and the touches given replace the last frame's, so cuadro()
		// with no arguments is a frame without touch.
		Time.deltaTime = 1f / 60;
		Input.touches = toques;
		peleador.SendMessage("Update");
		enemigo.SendMessage("Update");
		tiempo += Time.deltaTime;
		if (SceneManager.requested != null)
		{
			// The round scene rebuilds the stage, which also clears the request; any other scene
			// sets terminada and leaves the request set.
			var escena = SceneManager.requested.Value;
			salida.WriteLine("escena " + escena + " round=" + estatico("game", "round") + " cadena=\"" + estatico("game", "cadena") + "\"");
			cargada = true;
			if (escenasround[numero - 1] == escena)
			{
				armar();
			}
			else
			{
				terminada = true;
			}
		}
	}

	public static Touch toque(TouchPhase fase, float x, float y)
	{
		return new Touch { phase = fase, position = new Vector2(x, y) };
	}

	/// <summary>
	/// A swipe is a Began at (500, 500) and, a frame later, an Ended moved by (dx, dy); a tap has
	/// no move.
	/// </summary>
	public void deslizar(float dx, float dy)
	{
		cargada = false;
		cuadro(toque(TouchPhase.Began, 500, 500));
		if (!cargada)
		{
			cuadro(toque(TouchPhase.Ended, 500 + dx, 500 + dy));
		}
	}

	public void esperar(float segundos)
	{
		cargada = false;
		// Runs Math.Round(segundos * 60) frames, e.g. 15 for 0.25 s and 1 for 0.02 s, stopping
		// early after a scene load.
		for (int i = 0; i < Math.Round(segundos * 60) && !cargada; i++)
		{
			cuadro();
		}
	}

	public void gesto(string nombre, string valor)
	{
		switch (nombre)
		{
			case "tap": deslizar(0, 0); break;
			case "up": deslizar(0, 300); break;
			case "right": deslizar(300, 0); break;
			// Hold and drag are single frames with two touches, at x 300 and 700.
			case "hold": cuadro(toque(TouchPhase.Stationary, 300, 500), toque(TouchPhase.Stationary, 700, 500)); break;
			case "drag": cuadro(toque(TouchPhase.Moved, 300, 500), toque(TouchPhase.Moved, 700, 500)); break;
			case "wait": esperar(float.Parse(valor, CultureInfo.InvariantCulture)); break;
			// Delivers a collision from a new scene object named valor; an unknown gesture name
			// does nothing but still prints a line.
			case "hit": peleador.SendMessage("OnCollisionEnter", new Collision(new GameObject(valor))); break;
		}
		linea();
	}

	/// <summary>
	/// Prints the time, both animations, this stage's vida, vida3 and mensaje, and the clones
	/// spawned since the last line, then forgets those clones.
	/// </summary>
	public void linea()
	{
		salida.WriteLine(tiempo.ToString("0.00", CultureInfo.InvariantCulture) + "s " + anim.playing
			+ " vida=" + estatico("barravida", "vida") + " vida3=" + estatico("barravida", "vida3")
			+ " mensaje=\"" + estatico("game", "mensaje") + "\" enemigo=" + animenemigo.playing
			+ " clones: " + string.Join(" ", SceneManager.spawned.Select(c => c.name)));
		SceneManager.spawned.Clear();
	}
}
