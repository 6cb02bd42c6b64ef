/*
 * Handles contact between the makeup tools and their targets. When bbrush1, ebrush2 or lipstick
 * enters a matching tagged object, the code disables that target's collider, plays a sound, hides
 * the hint hand and fades the target in. Brushes wait for two targets, left and right, before
 * parking, and the lipstick parks after its single target. Parking removes the Drag that Scene3
 * adds and tweens the tool back to a fixed local spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace brilarix
{
	public class triggerScene3:MonoBehaviour
	{
		/// <summary>
		/// Targets finished by this tool; it is reset to 0 when it reaches 2.
		/// </summary>
		int count;
		void Start ()
		{
			count = 0;
		}

		/// <summary>
		/// As a coroutine, each contact fades on its own. count is raised before the fade, so if
		/// both sides are touched quickly, the first fade to finish sees 2 and parks the brush
		/// once.
		/// </summary>
		IEnumerator OnTriggerEnter (Collider other)
		{
			if (transform.gameObject.transform.name == "bbrush1" && other.gameObject.transform.tag == "blush") {
				Config.BoxCollider_fun (other.gameObject.name, false);
				Config.Sprite_fun ("hand1", false);
				GameObject.Find ("sparksound").GetComponent<AudioSource> ().Play ();
				count = count + 1;
				// Each step adds the loop variable to the current alpha. Starting from 0 it goes
				// 0, 0.1, 0.3, 0.6, about 1.0 and then past 1, over roughly ten steps of 0.2
				// seconds each.
				for (float color = 0; color < 1; color += .1f) {
					other.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, other.gameObject.GetComponent<SpriteRenderer> ().color.a + color);
					yield return new WaitForSeconds (.2f);

				}
				if (count == 2) {
					count = 0;
					Config.scale_fun (gameObject.name, false);
					yield return new WaitForSeconds (1f);
					Config.Particle_fun ("brushpart", false);

					Destroy (gameObject.GetComponent<Drag> ());
					iTween.MoveTo (GameObject.Find ("bbrush1"), iTween.Hash 
						("x", 1.99f, "y", -1.83f, "time", .5f, "islocal", true, "easetype", "linear"));
				}
			}
			if (transform.gameObject.transform.name == "ebrush2" && other.gameObject.transform.tag == "eyeshade") {
				count = count + 1;
				GameObject.Find ("sparksound").GetComponent<AudioSource> ().Play ();
				Config.BoxCollider_fun (other.gameObject.name, false);
				Config.Sprite_fun ("hand2", false);
				for (float color = 0; color < 1; color += .1f) {
					other.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, other.gameObject.GetComponent<SpriteRenderer> ().color.a + color);
					yield return new WaitForSeconds (.2f);

				}
				if (count == 2) {
					count = 0;
					// Replaces Scene3's ping-pong scale with a single scale back to (1,-1,1).
					iTween.ScaleTo (GameObject.Find ("ebrush2"), iTween.Hash 
					("scale", new Vector3 (1,-1,1), "time", 0.4f, "easetype", iTween.EaseType.linear
					, "islocal", true));
					yield return new WaitForSeconds (1f);
					Config.Particle_fun ("eyepart", false);

					Destroy (gameObject.GetComponent<Drag> ());
					iTween.MoveTo (GameObject.Find ("ebrush2"), iTween.Hash 
						("x", -2.32f, "y", -1.88f, "time", .5f, "islocal", true, "easetype", "linear"));
				}
			}
			// The lipstick has only one target, so it parks after it without using count.
			if (transform.gameObject.transform.name == "lipstick" && other.gameObject.transform.tag == "lips") {
				GameObject.Find ("sparksound").GetComponent<AudioSource> ().Play ();
				Config.BoxCollider_fun (other.gameObject.name, false);
				Config.scale_fun (gameObject.name, false);
				Config.Sprite_fun ("hand3", false);
				for (float color = 0; color < 1; color += .1f) {
					other.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, other.gameObject.GetComponent<SpriteRenderer> ().color.a + color);
					yield return new WaitForSeconds (.2f);

				}
				yield return new WaitForSeconds (1f);
				Destroy (gameObject.GetComponent<Drag> ());
				Config.Particle_fun ("lipstickpart", false);
				iTween.MoveTo (GameObject.Find ("lipstick"), iTween.Hash 
					("x", -1.13f, "y", -1.56f, "time", .5f, "islocal", true, "easetype", "linear"));

			}
			yield return new WaitForSeconds (1f);
		}

	}
}
