// The start: runs one stage with the gestures given, playing the engine's part (see etapa.cs).
using System;
using System.Collections.Generic;
using System.Globalization;

public static class programa
{
	public static int Main(string[] args)
	{
		int numero;
		var gestos = new List<string[]>();
		// The stage must be 1 to 5, one per entry of etapa.escenasround; usage goes to standard
		// error with exit code 1.
		if (args.Length == 0 || !int.TryParse(args[0], out numero) || numero < 1 || numero > 5)
		{
			return uso();
		}
		for (int i = 1; i < args.Length; i++)
		{
			// wait and hit take the next argument, and wait's must be an invariant-culture number;
			// every argument is checked before the stage is built.
			if (args[i] == "wait" || args[i] == "hit")
			{
				float segundos;
				if (i + 1 == args.Length || args[i] == "wait" && !float.TryParse(args[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
				{
					return uso();
				}
				gestos.Add(new[] { args[i], args[++i] });
			}
			else if (Array.IndexOf(new[] { "tap", "up", "right", "hold", "drag" }, args[i]) >= 0)
			{
				gestos.Add(new[] { args[i], null });
			}
			else
			{
				return uso();
			}
		}
		var escenario = new etapa(numero);
		foreach (var gesto in gestos)
		{
			// Once a scene other than the round's ends the run, the gestures left are skipped.
			if (escenario.terminada)
			{
				break;
			}
			escenario.gesto(gesto[0], gesto[1]);
		}
		return 0;
	}

	static int uso()
	{
		Console.Error.WriteLine("usage: dotnet run --project example -- STAGE GESTURE...");
		Console.Error.WriteLine("  STAGE 1 to 5; GESTURE tap, up, right, hold, drag, wait SECONDS or hit NAME");
		return 1;
	}
}
