/*
 * Stage 2's copy of the shared life and energy statics, found by name suffix.
 */
using UnityEngine;

public class barravida2 : MonoBehaviour
{
	public static float vida;
	public static float vida2;
	public static float vida3;
	public static float vidadec;
}
