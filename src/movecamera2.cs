/*
 * Stage 2's single static flag, posicion, with no behavior here.
 */
using UnityEngine;

public class movecamera2 : MonoBehaviour
{
	public static bool posicion;
}
