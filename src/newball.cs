/*
 * Statics for the ball body thrown next and its launch velocity components along each axis.
 */
using System;
using UnityEngine;

[Serializable]
public class newball : MonoBehaviour
{
	[NonSerialized]
	public static Rigidbody tempbasketball;

	[NonSerialized]
	public static float xvel;

	[NonSerialized]
	public static float yvel;

	[NonSerialized]
	public static float zvel;
}
