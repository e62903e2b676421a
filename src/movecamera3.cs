/*
 * Stage 3's posicion flag; tests reset it to false before each run.
 */
using UnityEngine;

public class movecamera3 : MonoBehaviour
{
	public static bool posicion;
}
