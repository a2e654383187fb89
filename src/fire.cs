/*
 * Keeps one static float, shared by the class rather than per instance.
 */
using System;
using UnityEngine;

[Serializable]
public class fire : MonoBehaviour
{
	[NonSerialized]
	public static float factor;
}
