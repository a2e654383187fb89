/*
 * Runs a hoop trigger for a shooting game that walks the player through nine stations, marked by
 * cube1 to cube9. The current station is the one whose world position equals playercube's local
 * position. When a regular ball enters the hoop, OnTriggerEnter adds points by station group and
 * starts playerpos, which waits one second and then moves the player and camera to the next
 * station and sets new ball velocity values in newball. Update watches the static flag: once it
 * exceeds 3 it runs back(), which either ends the game or takes points off and sends the player
 * back to the first station of the group. A 12-second window opened by starttimer counts makes,
 * and four of them swap the spawned ball to flameball.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class throughhoop : MonoBehaviour
{
	/// <summary>
	/// Ball prefab that Awake and Update write into newball.tempbasketball whenever no flame streak
	/// is active.
	/// </summary>
	public Rigidbody basketball;

	/// <summary>
	/// Ball prefab swapped into newball.tempbasketball by Update after four regular makes inside
	/// one 12-second window.
	/// </summary>
	public Rigidbody flameball;

	/// <summary>
	/// Regular makes inside the current timer window. OnTriggerEnter raises it, and a flameball
	/// make, endtimer or the flameball swap clears it.
	/// </summary>
	public int count;

	[NonSerialized]
	public static int flag;

	/// <summary>
	/// True between starttimer and endtimer, which is the 12-second window in which makes count
	/// toward a flameball.
	/// </summary>
	public bool running;

	public AudioClip net;

	public AudioClip cheer;

	public AudioClip aww;

	public GameObject player;

	/// <summary>
	/// Its local position is compared with each cube's world position to work out which of the nine
	/// stations is current. Vector3 equality is approximate, so it must be set exactly to a cube's
	/// position, as playerpos and back() do.
	/// </summary>
	public GameObject playercube;

	public GameObject cam;

	/// <summary>
	/// cube1 to cube9 are station markers compared by position only. Stations 1 to 3 score 1, 4 to
	/// 6 score 2, and 7 to 9 score 3.
	/// </summary>
	public GameObject cube1;

	public GameObject cube2;

	public GameObject cube3;

	public GameObject cube4;

	public GameObject cube5;

	public GameObject cube6;

	public GameObject cube7;

	public GameObject cube8;

	public GameObject cube9;

	public Texture2D ballempty;

	public GameObject balltexture;

	[NonSerialized]
	public static bool isstart;

	/// <summary>
	/// Markers that get switched on as the player reaches station 3 (pointer2) and station 6
	/// (pointer3).
	/// </summary>
	public GameObject pointer1;

	public GameObject pointer2;

	public GameObject pointer3;

	/// <summary>
	/// Resets the shared static score, the spawned ball and flag, so every scene load starts at
	/// zero with the regular ball.
	/// </summary>
	public virtual void Awake()
	{
		Score.score = 0;
		newball.tempbasketball = basketball;
		flag = 0;
	}

	public virtual void Update()
	{
		print(flag);
		// Checked every frame, so while flag stays above 3 a new back() coroutine starts on each
		// frame. Each one waits 1.5 s and acts only if flag is exactly 4 by then.
		if (flag > 3)
		{
			isstart = true;
			print("jvb");
			StartCoroutine_Auto(back());
			balltexture.GetComponent<GUITexture>().texture = ballempty;
			// isstart ends up false when flag is exactly 4 and stays true when flag is 5 or more.
			if (flag == 4)
			{
				isstart = false;
			}
		}
		// After four makes inside the window (count > 3), the flameball is swapped in and count is
		// cleared, so the swap happens only once per streak. Once the window closes, every frame
		// puts the regular ball back.
		if (running && count > 3)
		{
			newball.tempbasketball = flameball;
			count = 0;
		}
		else if (!running)
		{
			newball.tempbasketball = basketball;
		}
	}

	/// <summary>
	/// Unity runs this trigger handler as a coroutine, so the half-second wait below does not block
	/// the frame. Any collider entering resets flag to 0.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider col)
	{
		flag = 0;
		// Matches the names Unity gives to instantiated prefabs. A flameball make gives a flat 5
		// points and moves no station.
		if (col.gameObject.name == "flameball(Clone)")
		{
			count = 0;
			Score.score += 5;
			GetComponent<AudioSource>().PlayOneShot(net);
		}
		else if (col.gameObject.name == "basketballprefab(Clone)")
		{
			// Starts before the score is added, but its one-second wait means the station change
			// comes after the scoring check below, which still reads the old station.
			StartCoroutine_Auto(playerpos());
			// Only the first make opens the 12-second window. Later makes inside it just add to
			// count.
			if (!running)
			{
				starttimer();
			}
			count++;
			// Points depend on the station the shot came from. For example, a make from cube5 adds
			// 2, and a make from cube8 adds 3.
			if (playercube.transform.localPosition == cube1.transform.position || playercube.transform.localPosition == cube2.transform.position || playercube.transform.localPosition == cube3.transform.position)
			{
				Score.score += 1;
			}
			else if (playercube.transform.localPosition == cube4.transform.position || playercube.transform.localPosition == cube5.transform.position || playercube.transform.localPosition == cube6.transform.position)
			{
				Score.score += 2;
			}
			else
			{
				Score.score += 3;
			}
			// After the rename the ball matches neither branch, so the same ball cannot score
			// again if it enters the trigger a second time.
			col.gameObject.name = "deadball";
			GetComponent<AudioSource>().PlayOneShot(net);
			yield return new WaitForSeconds(0.5f);
			GetComponent<AudioSource>().PlayOneShot(cheer);
			// flag is cleared again after the wait in case it changed during that half second.
			flag = 0;
			isstart = true;
			print("flag" + flag);
		}
	}

	public virtual void starttimer()
	{
		running = true;
		// Calls endtimer by name through Invoke 12 seconds later. Renaming endtimer would silently
		// break the window.
		Invoke("endtimer", 12f);
	}

	public virtual void endtimer()
	{
		// Closing the window throws away any partial streak, so three makes followed by a timeout
		// do not carry over.
		count = 0;
		running = false;
	}

	/// <summary>
	/// Each branch is one station. It sets the player's position and yaw, places and aims the
	/// camera, sets the ball velocity components in newball, and finally moves playercube to the
	/// next cube. Since the else-if chain stops at the first match, each make advances exactly one
	/// station.
	/// </summary>
	public virtual IEnumerator playerpos()
	{
		// The one-second delay leaves the net and cheer sounds to play before the view moves.
		yield return new WaitForSeconds(1f);
		if (playercube.transform.localPosition == cube1.transform.position)
		{
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = 0;
			playerPosition.z = 1.192113f;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 180;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(0, -0.38f, 5.440521f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 10;
			camAngles.y = 180;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = 0;
			newball.yvel = 4;
			newball.zvel = -2;
			// Moving playercube last matters: earlier branches would match again on the next call
			// if it moved first.
			playercube.transform.localPosition = cube2.transform.position;
		}
		else if (playercube.transform.localPosition == cube2.transform.position)
		{
			fire.factor = -0.02f;
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = -0.895366f;
			playerPosition.z = 0.7f;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 130;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(-5, -0.256231f, 2.452762f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 10;
			camAngles.y = 100;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = 1.8f;
			newball.yvel = 3.1f;
			newball.zvel = -1.4f;
			playercube.transform.localPosition = cube3.transform.position;
		}
		else if (playercube.transform.localPosition == cube3.transform.position)
		{
			// Entering station 3 switches on pointer2.
			pointer2.active = true;
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = 2.12f;
			playerPosition.z = 1.65f;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 270;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(5.632833f, -0.42990863f, 2.58003f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 0;
			camAngles.y = 254;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = -3.1f;
			newball.yvel = 3.5f;
			newball.zvel = -2.4f;
			playercube.transform.localPosition = cube4.transform.position;
		}
		else if (playercube.transform.localPosition == cube4.transform.position)
		{
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = 0;
			playerPosition.z = 2.892113f;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 180;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(0.2f, -0.28f, 6.440521f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 0;
			camAngles.y = 180;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = 0;
			newball.yvel = 4;
			newball.zvel = -4;
			playercube.transform.localPosition = cube5.transform.position;
		}
		else if (playercube.transform.localPosition == cube5.transform.position)
		{
			fire.factor = -0.02f;
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = -2.095366f;
			playerPosition.z = 1.3f;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 120;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(-5.654449f, -0.2805623f, 2.452762f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 10;
			camAngles.y = 100;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = 3.8f;
			newball.yvel = 3.5f;
			newball.zvel = -2;
			playercube.transform.localPosition = cube6.transform.position;
		}
		else if (playercube.transform.localPosition == cube6.transform.position)
		{
			pointer3.active = true;
			fire.factor = 0.05f;
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = 3.32f;
			playerPosition.z = 1.95f;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 270;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(6.134833f, -0.42990863f, 2.584003f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 0;
			camAngles.y = 265;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = -4.2f;
			newball.yvel = 3.7f;
			newball.zvel = -2.6f;
			playercube.transform.localPosition = cube7.transform.position;
		}
		else if (playercube.transform.localPosition == cube7.transform.position)
		{
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = 0;
			playerPosition.z = 4;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 180;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(0.2f, -0.448f, 6.7405205f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 0;
			camAngles.y = 180;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = 0;
			newball.yvel = 4;
			newball.zvel = -6;
			playercube.transform.localPosition = cube8.transform.position;
		}
		else if (playercube.transform.localPosition == cube8.transform.position)
		{
			fire.factor = -0.02f;
			Vector3 playerPosition = player.transform.position;
			playerPosition.x = -3.4005365f;
			playerPosition.z = 1.3f;
			player.transform.position = playerPosition;
			Vector3 playerAngles = player.transform.eulerAngles;
			playerAngles.y = 120;
			player.transform.eulerAngles = playerAngles;
			cam.transform.position = new Vector3(-6.295445f, -0.156231f, 2.452762f);
			Vector3 camAngles = cam.transform.eulerAngles;
			camAngles.x = 0;
			camAngles.y = 100;
			cam.transform.eulerAngles = camAngles;
			newball.xvel = 5;
			newball.yvel = 3.5f;
			newball.zvel = -2;
			playercube.transform.localPosition = cube9.transform.position;
		}
		else if (playercube.transform.localPosition == cube9.transform.position)
		{
			// From the last station the next scene is chosen by the current scene's name. Any
			// other scene name loads nothing, and playercube stays on cube9.
			if (Application.loadedLevelName == "levelone")
			{
				Application.LoadLevel("leveltwo");
			}
			else if (Application.loadedLevelName == "leveltwo")
			{
				Application.LoadLevel("levelthree");
			}
			else if (Application.loadedLevelName == "levelthree")
			{
				Application.LoadLevel("nextlevel");
			}
		}
	}

	/// <summary>
	/// Handles a miss once flag reaches exactly 4. Missing from the first station of a group ends
	/// the game. Missing from the second or third costs points and sends the player back to that
	/// group's first station.
	/// </summary>
	public virtual IEnumerator back()
	{
		yield return new WaitForSeconds(1.5f);
		if (flag == 4)
		{
			flag = 0;
			isstart = false;
			// For example, a miss at cube3 plays the aww sound, takes 2 points off and resets to
			// the cube1 station pose. A miss at cube1 loads the gameover scene instead.
			if (playercube.transform.localPosition == cube1.transform.position || playercube.transform.localPosition == cube2.transform.position || playercube.transform.localPosition == cube3.transform.position)
			{
				if (playercube.transform.localPosition == cube1.transform.position)
				{
					Application.LoadLevel("gameover");
				}
				else if (playercube.transform.localPosition == cube2.transform.position)
				{
					GetComponent<AudioSource>().PlayOneShot(aww);
					Score.score -= 1;
				}
				else if (playercube.transform.localPosition == cube3.transform.position)
				{
					GetComponent<AudioSource>().PlayOneShot(aww);
					Score.score -= 2;
				}
				// Unlike the other resets, this sets the player's local position rather than the
				// world position.
				Vector3 playerPosition = player.transform.localPosition;
				playerPosition.x = 0.7900846f;
				playerPosition.z = 0.59f;
				player.transform.localPosition = playerPosition;
				Vector3 playerAngles = player.transform.eulerAngles;
				playerAngles.y = 251;
				player.transform.eulerAngles = playerAngles;
				cam.transform.position = new Vector3(4.318945f, -0.1805801f, 2.848146f);
				Vector3 camAngles = cam.transform.eulerAngles;
				camAngles.x = 6.531796f;
				camAngles.y = 246.5737f;
				cam.transform.eulerAngles = camAngles;
				newball.xvel = -1.5f;
				newball.yvel = 3.8f;
				newball.zvel = -1.4f;
				playercube.transform.localPosition = cube1.transform.position;
			}
			else if (playercube.transform.localPosition == cube4.transform.position || playercube.transform.localPosition == cube5.transform.position || playercube.transform.localPosition == cube6.transform.position)
			{
				if (playercube.transform.localPosition == cube4.transform.position)
				{
					Application.LoadLevel("gameover");
				}
				else if (playercube.transform.localPosition == cube5.transform.position)
				{
					GetComponent<AudioSource>().PlayOneShot(aww);
					Score.score -= 2;
				}
				else if (playercube.transform.localPosition == cube6.transform.position)
				{
					GetComponent<AudioSource>().PlayOneShot(aww);
					Score.score -= 4;
				}
				Vector3 playerPosition = player.transform.position;
				playerPosition.x = 2.12f;
				playerPosition.z = 1.35f;
				player.transform.position = playerPosition;
				Vector3 playerAngles = player.transform.eulerAngles;
				playerAngles.y = 270;
				player.transform.eulerAngles = playerAngles;
				cam.transform.position = new Vector3(5.632833f, -0.42990863f, 2.58003f);
				Vector3 camAngles = cam.transform.eulerAngles;
				camAngles.x = 0;
				camAngles.y = 265;
				cam.transform.eulerAngles = camAngles;
				newball.xvel = -3;
				newball.yvel = 3.5f;
				newball.zvel = -2.2f;
				playercube.transform.localPosition = cube4.transform.position;
			}
			else
			{
				// The else branch covers stations 7 to 9 and also any position that matches no
				// cube. A miss at cube8 takes 3 points off, and a miss at cube9 takes 6.
				fire.factor = 0.05f;
				if (playercube.transform.localPosition == cube7.transform.position)
				{
					Application.LoadLevel("gameover");
				}
				else if (playercube.transform.localPosition == cube8.transform.position)
				{
					GetComponent<AudioSource>().PlayOneShot(aww);
					Score.score -= 3;
				}
				else if (playercube.transform.localPosition == cube9.transform.position)
				{
					GetComponent<AudioSource>().PlayOneShot(aww);
					Score.score -= 6;
				}
				Vector3 playerPosition = player.transform.position;
				playerPosition.x = 3.32f;
				playerPosition.z = 1.95f;
				player.transform.position = playerPosition;
				Vector3 playerAngles = player.transform.eulerAngles;
				playerAngles.y = 270;
				player.transform.eulerAngles = playerAngles;
				cam.transform.position = new Vector3(6.134833f, -0.42990863f, 2.584003f);
				Vector3 camAngles = cam.transform.eulerAngles;
				camAngles.x = 0;
				camAngles.y = 265;
				cam.transform.eulerAngles = camAngles;
				newball.xvel = -4.1f;
				newball.yvel = 3.5f;
				newball.zvel = -2.4f;
				playercube.transform.localPosition = cube7.transform.position;
			}
		}
	}
}
