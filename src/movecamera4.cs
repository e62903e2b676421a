/*
 * Stage 4's camera flag, one static bool.
 */
using UnityEngine;

public class movecamera4 : MonoBehaviour
{
	public static bool posicion;
}
