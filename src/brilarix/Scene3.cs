/*
 * Drives the makeup picker. btn chooses a category and shows only its scroll panel, and scrol_fun
 * applies item val of that category. For blush, eyeshadow and lipstick it loads matching overlay
 * sprites into listofmaterial, makes them fully transparent, enables their colliders and gives the
 * tool a Drag so triggerScene3 can fade them in on contact. Earrings and necklace are applied
 * directly. Each choice is also stored in the static sparry array, which Scene4 copies onto its
 * own objects when it starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace brilarix
{
	public class Scene3:MonoBehaviour
	{
		/// <summary>
		/// Current category as scrol_fun's switch reads it: 0 blush, 1 eyeshade, 2 earring, 3
		/// lipstick, 4 necklace. It is static, so it keeps its value across scene loads until btn
		/// sets it.
		/// </summary>
		static int value;
		public List<GameObject> listofbtn = new List<GameObject>();
		public List<GameObject> listofscrol = new List<GameObject>();

		public List<GameObject> listofblush = new List<GameObject>();
		public List<GameObject> listofeyeshade = new List<GameObject>();
		public List<GameObject> listofearing = new List<GameObject>();
		public List<GameObject> listoflipstick = new List<GameObject>();
		public List<GameObject> listofneckless = new List<GameObject>();

		public List<GameObject> listofthing = new List<GameObject>();
		public List<GameObject> listofmaterial = new List<GameObject>();

		public List<Sprite> spriteofearing = new List<Sprite>();
		public List<Sprite> spriteofbbrushcol = new List<Sprite>();
		public List<Sprite> spriteofbbrushspL = new List<Sprite>();
		public List<Sprite> spriteofbbrushspR = new List<Sprite>();
		public List<Sprite> spriteofebrushcol = new List<Sprite>();
		public List<Sprite> spriteofebrushspL = new List<Sprite>();
		public List<Sprite> spriteofebrushspR = new List<Sprite>();
		public List<Sprite> spriteoflips = new List<Sprite>();

		/// <summary>
		/// Slots filled by scrol_fun: 0 and 1 are blush left and right, 2 and 3 are eyeshade left
		/// and right, 4 is the earring, 5 the lips and 6 the necklace. Scene4 reads them by index,
		/// and a slot whose category was never picked stays null on the first run.
		/// </summary>
		public static Sprite[] sparry = new Sprite[7];

		/// <summary>
		/// Set in Start, so it refers to the most recently started Scene3.
		/// </summary>
		public static Scene3 instance;

		void Start ()
		{	
			Camera.main.aspect = 1.5f;
			TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.middle);
			instance = this;

		}

		void Update ()
		{
		}

		/// <summary>
		/// val must be a valid index into listofscrol; every panel is hidden first so only one
		/// stays visible.
		/// </summary>
		public void btn (int val)
		{
			value = val;
		
			for (int i = 0; i < listofscrol.Count; i++) {
				listofscrol [i].SetActive (false);
			}
			listofscrol [val].SetActive (true);

		}

		public void scrol_fun (int val)
		{
			Debug.Log ("value= " + value);
			// The particle name is built from the item index, so val 2 gives btnpart2.
			Config.Particle_fun ("btnpart" + val, true);
			switch (value) {
			case 0:
				listofthing [0].GetComponent<SpriteRenderer> ().sprite = listofblush [val].GetComponent<Image> ().sprite;
				GameObject.Find ("brushcolor").GetComponent<SpriteRenderer> ().sprite = spriteofbbrushcol [val];
				GameObject.Find ("brushcolor").GetComponent<SpriteRenderer> ().enabled = true;
				Config.scale_fun ("bbrush1", true);
				Config.Particle_fun ("brushpart", true);
				// Alpha 0 hides the overlays until triggerScene3 raises it step by step on
				// contact.
				listofmaterial [0].GetComponent<SpriteRenderer> ().color = new Color (1,1,1,0f);
				listofmaterial [1].GetComponent<SpriteRenderer> ().color = new Color (1,1,1,0f);
				// Drag is added only when missing; triggerScene3 removes it once both sides are
				// done, so picking another colour makes the brush draggable again.
				if(!GameObject.Find ("bbrush1").GetComponent<Drag> ())
				{
					GameObject.Find ("bbrush1").AddComponent<Drag> ();
				}
				Config.BoxCollider_fun (listofmaterial [0].name, true);
				Config.BoxCollider_fun (listofmaterial [1].name, true);
				Config.Sprite_fun ("hand1", true);
				// Invoke calls wait_hand1 by name after 4 seconds, so renaming that method stops
				// the hint from being hidden.
				Invoke ("wait_hand1", 4f);
				listofmaterial [0].GetComponent<SpriteRenderer> ().sprite = spriteofbbrushspL [val];
				listofmaterial [1].GetComponent<SpriteRenderer> ().sprite = spriteofbbrushspR [val];
				
				sparry[0] = spriteofbbrushspL[val];
				sparry[1] = spriteofbbrushspR[val];
				Debug.Log(sparry[0]);
				Debug.Log(sparry[1]);
				break;
			case 1:
				listofthing [1].GetComponent<SpriteRenderer> ().sprite = listofeyeshade [val].GetComponent<Image> ().sprite;
				GameObject.Find ("ebrushcolor").GetComponent<SpriteRenderer> ().sprite = spriteofebrushcol [val];
				GameObject.Find ("ebrushcolor").GetComponent<SpriteRenderer> ().enabled = true;

				Config.Sprite_fun ("hand2", true);
				Invoke ("wait_hand2", 4f);
				Config.Particle_fun ("eyepart", true);
				// Starts an endless ping-pong scale on ebrush2; triggerScene3 replaces it with a
				// plain scale back to (1,-1,1) when the brush is done.
				iTween.ScaleTo (GameObject.Find ("ebrush2"), iTween.Hash 
				("scale", new Vector3 (1.2f,-1.2f,1), "time", 0.4f, "looptype", "pingpong", "easetype", iTween.EaseType.linear
				, "islocal", true));
				if (!GameObject.Find ("ebrush2").GetComponent<Drag> ()) {
					GameObject.Find ("ebrush2").AddComponent<Drag> ();
				}

				listofmaterial [2].GetComponent<SpriteRenderer> ().color = new Color (1,1,1,0f);
				listofmaterial [3].GetComponent<SpriteRenderer> ().color = new Color (1,1,1,0f);
				Config.BoxCollider_fun (listofmaterial [2].name, true);
				Config.BoxCollider_fun (listofmaterial [3].name, true);
				listofmaterial [2].GetComponent<SpriteRenderer> ().sprite = spriteofebrushspL [val];
				listofmaterial [3].GetComponent<SpriteRenderer> ().sprite = spriteofebrushspR [val];
				sparry[2] = spriteofebrushspL[val];
				sparry[3] = spriteofebrushspR[val];
				Debug.Log(sparry[2]);
				Debug.Log(sparry[3]);
				break;
			case 2:
				// Earrings take their sprite from spriteofearing rather than from a button image,
				// and they have no drag step.
				listofthing [2].GetComponent<SpriteRenderer> ().sprite = spriteofearing [val];          
				Config.Particle_fun ("earpart", true);

				sparry[4] = spriteofearing[val];
				Debug.Log(sparry[4]);
				break;
			case 3:
				listofthing [3].GetComponent<SpriteRenderer> ().sprite = listoflipstick [val].GetComponent<Image> ().sprite;
				// Only material 5 is used for the lips; index 4 is not touched here.
				listofmaterial [5].GetComponent<SpriteRenderer> ().color = new Color (1,1,1,0f);
				Config.BoxCollider_fun (listofmaterial [5].name, true);
				listofmaterial [5].GetComponent<SpriteRenderer> ().sprite = spriteoflips [val];
				Config.Sprite_fun ("hand3", true);
				Invoke ("wait_hand3", 4f);
				Config.Particle_fun ("lipstickpart", true);
				Config.scale_fun ("lipstick", true);
				if (!GameObject.Find ("lipstick").GetComponent<Drag> ()) {
					GameObject.Find ("lipstick").AddComponent<Drag> ();
				}
				sparry[5] = spriteoflips[val];
				Debug.Log(sparry[5]);
				break;
			case 4:
				listofthing [4].GetComponent<SpriteRenderer> ().sprite = listofneckless [val].GetComponent<Image> ().sprite;
				sparry[6] = listofneckless[val].GetComponent<Image>().sprite;
				Debug.Log(sparry[6]);
				Config.Particle_fun ("neckpart", true);
				// Choosing a necklace slides nxtbtn to local x 225.
				iTween.MoveTo (GameObject.Find ("nxtbtn"), iTween.Hash 
				("x", 225f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
				break;
			}
		}
		public void wait_hand1 ()
		{
			Config.Sprite_fun ("hand1", false);
		}
		public void wait_hand2 ()
		{
			Config.Sprite_fun ("hand2", false);
		}
		public void wait_hand3 ()
		{
			Config.Sprite_fun ("hand3", false);
		}
	}

}
