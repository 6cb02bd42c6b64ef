/*
 * Drives the outfit picker the same way as the makeup picker. btn_fun selects a category and its
 * panel, and scrol_fun copies the chosen button image onto the matching body object and into the
 * static movething array. Start first restores the makeup chosen earlier by copying Scene3.sparry
 * onto listofmaterial by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace brilarix
{
	public class Scene4:MonoBehaviour
	{
		static int value;
		public List<GameObject> listofbtn = new List<GameObject>();
		public List<GameObject> listofscrol = new List<GameObject>();
		public List<GameObject> listofthings = new List<GameObject>();

		/// <summary>
		/// Holds one chosen sprite per category, 0 to 4, and keeps it after this scene ends because
		/// it is static.
		/// </summary>
		public static Sprite[] movething = new Sprite[5];

		public List<GameObject> listofhairband = new List<GameObject>();
		public List<GameObject> listofshirt = new List<GameObject>();
		public List<GameObject> listofskirt = new List<GameObject>();
		public List<GameObject> listofsocks = new List<GameObject>();
		public List<GameObject> listofshoes = new List<GameObject>();

		public List<GameObject> listofmaterial = new List<GameObject>();

		void Start ()
		{	
			Camera.main.aspect = 1.5f;
			TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.bottom);
			// Entry i takes sparry[i], so listofmaterial must hold no more than seven objects,
			// ordered like sparry's slots; a slot never set in Scene3 gives a null sprite.
			for (int i = 0; i < listofmaterial.Count; i++) {
				listofmaterial [i].GetComponent<SpriteRenderer> ().sprite = Scene3.sparry [i];
			}
		}

		void Update ()
		{
		}

		public void btn_fun (int val)
		{
			value = val;
			// The loop runs to listofbtn's count but indexes listofscrol, so listofscrol needs at
			// least that many entries.
			for (int i = 0; i < listofbtn.Count; i++) {
				listofscrol [i].SetActive (false);
			}
			listofscrol [val].SetActive (true);
		}

		public void scrol_fun (int val)
		{
			// The names combine the item and the category: with val 2 and category 3 these start
			// splash2 and splash13.
			Config.Particle_fun ("splash" + val, true);
			Config.Particle_fun ("splash1" + value, true);

			switch (value) {
			case 0:
				listofthings [0].GetComponent<SpriteRenderer> ().sprite = listofhairband [val].GetComponent<Image> ().sprite;
				movething [0] = listofhairband [val].GetComponent<Image> ().sprite;
				break;
			case 1:
				listofthings [1].GetComponent<SpriteRenderer> ().sprite = listofshirt [val].GetComponent<Image> ().sprite;
				movething [1] = listofshirt [val].GetComponent<Image> ().sprite;
				break;
			case 2:
				listofthings [2].GetComponent<SpriteRenderer> ().sprite = listofskirt [val].GetComponent<Image> ().sprite;
				movething [2] = listofskirt [val].GetComponent<Image> ().sprite;
				break;
			case 3:
				listofthings [3].GetComponent<SpriteRenderer> ().sprite = listofsocks [val].GetComponent<Image> ().sprite;
				movething [3] = listofsocks [val].GetComponent<Image> ().sprite;
				break;
			case 4:
				listofthings [4].GetComponent<SpriteRenderer> ().sprite = listofshoes [val].GetComponent<Image> ().sprite;
				movething [4] = listofshoes [val].GetComponent<Image> ().sprite;
				// Shoes, the last category, slide nxtbtn to local x 258.
				iTween.MoveTo (GameObject.Find ("nxtbtn"), iTween.Hash 
				("x", 258f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
				break;
			}
		}

	}
}
