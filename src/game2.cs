/*
 * Stage 2's copy; enemy2 writes xe each frame and tests xw against it.
 */
using UnityEngine;

public class game2 : MonoBehaviour
{
	public static string cadena;
	public static string mensaje;
	public static int palomitawarrio;
	public static int round;
	public static float xw;
	public static float xe;
}
