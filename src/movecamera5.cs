/*
 * Stage 5's posicion flag, reached through etapa.clase("movecamera").
 */
using UnityEngine;

public class movecamera5 : MonoBehaviour
{
	public static bool posicion;
}
