/*
 * One static flag; the tests expect it true once the fighter reaches the enemy.
 */
using UnityEngine;

public class movecamera : MonoBehaviour
{
	public static bool posicion;
}
