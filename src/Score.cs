/*
 * Holds the running score as one static int, shared rather than per instance.
 */
using System;
using UnityEngine;

[Serializable]
public class Score : MonoBehaviour
{
	[NonSerialized]
	public static int score;
}
