/*
 * Runs the washing stage. One component sits on the soap, shower, shampoo and brush objects, and
 * OnTriggerEnter branches on the name of the object it is attached to. Soap and shampoo mark the
 * targets they touch (30 bubbles, 55 shampoo spots), then park themselves and enable the shower
 * button. shower_btn turns the shower on, and the shower destroys those targets and counts them to
 * move to the scrub stage, the shampoo stage or the sliding next button. mask_fun and scrubcolor
 * drive the brush step, and the static counters link the separate instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace brilarix
{
	public class Scene2 : MonoBehaviour
	{
		/// <summary>
		/// Objects switched on between stages: scrubobj after the shower clears bubbles or shampoo,
		/// shower by shower_btn, brush after mask_fun's delay, and shampoobj after the fourth scrub
		/// hit.
		/// </summary>
		public GameObject scrubobj, shower, brush, shampoobj;

		/// <summary>
		/// Per-instance tally used by the shower: first for bubbles destroyed (the stage ends at
		/// 30), then for shampoo spots destroyed (ends at 55); it is set back to 0 after the bubble
		/// stage so the shampoo count starts from zero.
		/// </summary>
		int count;
		/// <summary>
		/// Static, so these counters are shared by every Scene2 instance and survive reloading the
		/// scene; Start resets all three.
		/// </summary>
		static int value, value2, value3;
		/// <summary>
		/// Targets this instance has marked. Each target's collider is switched off on contact so
		/// it is added only once, and all are switched back on when the limit is reached so the
		/// shower can hit them.
		/// </summary>
		List<GameObject> listofbuble = new List<GameObject>();
		List<GameObject> listofshampo = new List<GameObject>();

		/// <summary>
		/// The brush's part1 to part4 cases read entries 1 to 4, so this list needs at least five
		/// entries; index 0 is not read here.
		/// </summary>
		public List<GameObject> listofscrumb = new List<GameObject> ();

		void Start ()
		{	
			// Camera.aspect is width over height, so 1.5 fixes a 3:2 view whatever the screen
			// shape.
			Camera.main.aspect = 1.5f;
			TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.top);
			count = 0;
			value = 0;
			value2 = 0;
			value3 = 0;
		}

		void Update ()
		{

		}
		public void scrubcolor ()
		{
			// Counts calls. The fourth call ends the scrub step and resets the counter to 0, so a
			// later round needs four more calls.
			value2++;
			Debug.Log ("value2=" + value2);

			if (value2 == 4) {
				value2 = 0;
				// Removing Drag takes the brush away from the player before it is put back at its
				// rest position.
				Destroy (GameObject.Find ("brush").GetComponent<Drag> ());
				GameObject.Find ("brush").transform.localPosition = new Vector2 (4.38f, -2.62f);
				GameObject.Find ("brushsound").GetComponent<AudioSource> ().enabled = false;
				Config.Particle_fun ("brushpart", false);
				Config.scale_fun ("brush", false);

				Config.scale_fun ("showerbtn", true);
				GameObject.Find ("showerbtn").GetComponent<Button> ().enabled = true;
			}
		}

		public void shower_btn ()
		{
			Config.scale_fun ("showerbtn", false);
			GameObject.Find ("showerbtn").GetComponent<Button> ().enabled = false;

			shower.SetActive (true);
		}

		public void mask_fun ()
		{
			GameObject.Find ("maskimg2").SetActive (false);
			Config.Particle_fun ("makepart", true);
			Config.Animator_fun ("maskbtn", true);

			// wait_mask holds back the brush for 3.1 seconds so the mask effect plays first.
			StartCoroutine (wait_mask ());
		}

		IEnumerator wait_mask ()
		{
			yield return new WaitForSeconds (3.1f);
			brush.SetActive (true);
			GameObject.Find ("brush2").SetActive (false);
			Config.scale_fun (brush.name, true);
			Config.Particle_fun ("makepart", false);
			Config.Particle_fun ("brushpart", true);
			Config.Sprite_fun ("hand2", true);
		}

		/// <summary>
		/// Because this returns IEnumerator, Unity runs it as a coroutine, so the 3-second wait in
		/// the scrub branch delays only that branch's follow-up and not other collisions.
		/// </summary>
		IEnumerator OnTriggerEnter (Collider other)
		{	
			if (transform.gameObject.transform.name == "shampoo" && other.gameObject.transform.tag == "shampo") {
				// Switching the target's collider off first keeps one spot from being counted
				// twice while the tool stays over it.
				Config.BoxCollider_fun (other.gameObject.name, false);

				listofshampo.Add (other.gameObject);
				Debug.Log (listofshampo.Count);
				Config.Sprite_fun (other.gameObject.name, true);
				// At the 55th spot the shampoo is taken from the player and returned to its place,
				// and every marked spot gets its collider back so the shower can rinse it.
				if (listofshampo.Count == 55) {
					Destroy (gameObject.GetComponent<Drag> ());
					Config.scale_fun ("shampoo", false);
					GameObject.Find ("shampopart").GetComponent<ParticleSystem> ().Stop ();
					Config.scale_fun ("showerbtn", true);
					GameObject.Find ("showerbtn").GetComponent<Button> ().enabled = true;
					gameObject.transform.localPosition = new Vector2 (2.29f, -2.26f);
					GameObject.Find ("shamposound").GetComponent<AudioSource> ().enabled = false;
					for (int i = 0; i < listofshampo.Count; i++) {
						Config.BoxCollider_fun (listofshampo [i].name, true);
					}
				}
			}

			if (transform.gameObject.transform.name == "soap" && other.gameObject.transform.tag == "bubbles") {
				Config.BoxCollider_fun (other.gameObject.name, false);

				listofbuble.Add (other.gameObject);
				Debug.Log (listofbuble.Count);
				Config.Sprite_fun (other.gameObject.name, true);
				// At the 30th bubble the soap is parked the same way and the shower button is
				// offered.
				if (listofbuble.Count == 30) {
					Destroy (gameObject.GetComponent<Drag> ());
					Config.Particle_fun ("soapart", false);
					gameObject.transform.localPosition = new Vector2 (-1.95f, -2.41f);
					Config.Animator_fun (gameObject.name, false);
					Config.Sprite_fun ("hand1", false);
					GameObject.Find ("soapsound").GetComponent<AudioSource> ().enabled = false; 
					GameObject.Find ("bubblesound").GetComponent<AudioSource> ().enabled = false; 
					Config.scale_fun ("showerbtn", true);
					GameObject.Find ("showerbtn").GetComponent<Button> ().enabled = true;
					for (int i = 0; i < listofbuble.Count; i++) {
						Config.BoxCollider_fun (listofbuble [i].name, true);
					}
				}
			}

			// The shower handles three target tags. count is shared between bubbles and shampoo,
			// which works only because the bubble stage resets it to 0.
			if (transform.gameObject.transform.name == "shower") {

				if (other.gameObject.transform.tag == "bubbles") {

					for (int i = 0; i < listofbuble.Count; i++) {
						if (listofbuble [i].name == other.gameObject.name) {
							Destroy (listofbuble [i]);			
						}
					}

					Config.Sprite_fun ("dust", false);
					Destroy (other.gameObject);
					count += 1;

					if (count == 30) {
						// The shower's collider and position are set to the same values at the end
						// of each shower stage.
						gameObject.GetComponent<BoxCollider> ().center = new Vector2 (1.91206f, 1.612705f);
						gameObject.GetComponent<BoxCollider> ().size = new Vector2 (1.725998f, 1.594611f);
						gameObject.transform.localPosition = new Vector2 (-4.35f, -3.02f);

						GameObject.Find ("shower").SetActive (false);
						scrubobj.SetActive (true);
						Config.scale_fun ("maskimg2", true);
						count = 0;
					}
				}
			
				if (other.gameObject.transform.tag == "scrub") {
					Config.BoxCollider_fun (other.gameObject.name, false);
					iTween.FadeTo (other.gameObject, iTween.Hash 
					("alpha", 0, "time", 2f, "easetype", "easeInOutQuad"));
					// value3 is static, so scrub hits from any instance add up; the fourth hit
					// starts the shampoo stage after a 3-second wait.
					value3 += 1;
					Debug.Log ("value3=" + value3);
					if (value3 == 4) {
						yield return new WaitForSeconds (3f);
						Config.Sprite_fun ("hand3", true);
						Config.BoxCollider_fun ("shampoo", true);
						Config.scale_fun ("shampoo", true);
						shampoobj.SetActive (true);
						iTween.FadeTo (GameObject.Find ("hairband"), iTween.Hash 
						("alpha", 0, "time", 1f, "easetype", "easeInOutQuad"));
						gameObject.GetComponent<BoxCollider> ().center = new Vector2 (1.91206f, 1.612705f);
						gameObject.GetComponent<BoxCollider> ().size = new Vector2 (1.725998f, 1.594611f);
						gameObject.transform.localPosition = new Vector2 (-4.35f, -3.02f);
						shower.SetActive (false);
					}
					// Hides pimple1 to pimple3; the loop starts at 1 to match those names.
					for (int i = 1; i < 4; i++) {
						Config.Sprite_fun ("pimple" + i, false);
					}
				}
			
				if (other.gameObject.transform.tag == "shampo") {
					Config.BoxCollider_fun (other.gameObject.name, false);

					for (int i = 0; i < listofshampo.Count; i++) {
						if (listofshampo [i].name == other.gameObject.name) {
							Destroy (listofshampo [i]);			
						}
					}

					Destroy (other.gameObject);
					count += 1;
					Debug.Log ("Shampoo=" + count);
					// Last shower stage: it clears every static counter so a reload starts fresh,
					// and slides nxtbtn to local x 306.
					if (count == 55) {
						gameObject.transform.localPosition = new Vector2 (-4.35f, -3.02f);
						gameObject.GetComponent<BoxCollider> ().center = new Vector2 (1.91206f, 1.612705f);
						gameObject.GetComponent<BoxCollider> ().size = new Vector2 (1.725998f, 1.594611f);
						GameObject.Find ("shower").SetActive (false);
						count = 0;
						value = 0;
						value2 = 0;
						value3 = 0;
						iTween.MoveTo (GameObject.Find ("nxtbtn"), iTween.Hash 
						("x", 306f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
						scrubobj.SetActive (true);
					}
				}

			}
			if (transform.gameObject.transform.name == "brush" && other.gameObject.transform.tag == "scrub") {


				// Maps partN to listofscrumb[N], so part3 starts the animator of entry 3; any
				// other name is ignored.
				switch (other.gameObject.name) {
				case "part1":
					value = 1;
					Config.Animator_fun (listofscrumb [value].name, true);
					break;
				case "part2":
					value = 2;
					Config.Animator_fun (listofscrumb [value].name, true);
					break;
				case "part3":
					value = 3;
					Config.Animator_fun (listofscrumb [value].name, true);
					break;
				case "part4":
					value = 4;
					Config.Animator_fun (listofscrumb [value].name, true);
					break;
				}
			}
			yield return new WaitForSeconds (1f);
		}
		/// <summary>
		/// Mirrors the enter switch with false, stopping the same part's animation when the brush
		/// leaves it.
		/// </summary>
		void OnTriggerExit (Collider other)
		{
			if (gameObject.transform.name == "brush" && other.gameObject.transform.tag == "scrub") {
				Debug.Log ("trigger exit");

				switch (other.gameObject.name) {
				case "part1":
					value = 1;
					Config.Animator_fun (listofscrumb [value].name, false);
					break;
				case "part2":
					value = 2;
					Config.Animator_fun (listofscrumb [value].name, false);
					break;
				case "part3":
					value = 3;
					Config.Animator_fun (listofscrumb [value].name, false);
					break;
				case "part4":
					value = 4;
					Config.Animator_fun (listofscrumb [value].name, false);
					break;
				}
			}
		}
	}
}
