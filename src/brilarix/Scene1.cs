/*
 * Runs one scene as a fixed sequence of steps. After timed delays the camera pans in, the girl
 * objects swap and the scroll view slides in. Then each button press, or band dropped on the boy,
 * pulses, enables or moves the next object. listofbtn and listofthing are indexed by step, and
 * other objects are reached by name through Config.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace brilarix
{
    public class Scene1 : MonoBehaviour
    {
        public GameObject girlobj1;
        public GameObject girlobj2;
        
        public List<GameObject> listofthing = new List<GameObject> ();
        public List<GameObject> listofbtn = new List<GameObject> ();

        // Use this for initialization
        void Start()
        {
            Camera.main.aspect=1.5f;
             DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerTopRight);
            // wait_cam runs at 5.3 seconds and wait_scrol at 6 seconds, so the scroll view starts
            // sliding while the camera's 1-second pan is still finishing.
            Invoke("wait_cam", 5.3f);
            Invoke("wait_scrol", 6f);       
            // Index 0 is read here, so both lists need at least one entry. The first button and
            // item are pulsed to mark where to start.
            Config.scale_fun(listofbtn[0].name, true);
            Config.scale_fun(listofthing[0].name, true);
           

        }
        public void wait_cam()
        {
            iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash(
                     "x", 0f, "y", 0f, "islocal", true,
                     "time", 1f, "easetype", "linear"));
            girlobj1.SetActive(false);
            girlobj2.SetActive(true);
            Config.Sprite_fun("cut1", true);
            Config.Sprite_fun("cut2", true);
        }
        public void wait_scrol()
        {
            iTween.MoveTo(GameObject.Find("Scroll View"), iTween.Hash(
                  "x", -400f, "islocal", true,
                  "time", 1f, "easetype", iTween.EaseType.easeInBounce));
            Config.AudioSource_fun("callout", true);
        }
        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Handles step buttons by index. For i = 1, particles "part1" play, listofthing[1] moves
        /// to local x 397, and button 2 is enabled and pulsed. For i = 2, listofthing[2] moves to x
        /// -3.1, listofthing[1] becomes a pulsing enabled button and the scroll view slides to x
        /// -641. Any other index moves its item to -3.1 and shows the hand sprite.
        /// </summary>
        public void btn_obj(int i)
        {

            listofbtn[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
            Config.scale_fun(listofbtn[i].name, false);
            Config.Particle_fun("part"+i, true);

            if (i == 1)
            {
                iTween.MoveTo(listofthing[i], iTween.Hash(
                          "x", 397f, "islocal", true,
                          "time", 1f, "easetype", iTween.EaseType.easeInBounce));

                Config.scale_fun(listofbtn[2].name, true);
                listofbtn[2].GetComponent<UnityEngine.UI.Button>().enabled = true;

            }


            else
            {
                iTween.MoveTo(listofthing[i], iTween.Hash(
                        "x", -3.1f, "islocal", true,
                        "time", 1f, "easetype", iTween.EaseType.easeInBounce));

                if (i == 2)
                {
                     Config.scale_fun(listofthing[1].name, true);
                    listofthing[1].GetComponent<UnityEngine.UI.Button>().enabled = true;
                    iTween.MoveTo(GameObject.Find("Scroll View"), iTween.Hash(
                  "x", -641f, "islocal", true,
                  "time", 1f, "easetype", iTween.EaseType.easeInBounce));
                    
                }
                else
                {
                    Config.Sprite_fun("hand", true);
                }
            }
        }
        /// <summary>
        /// Disables band1's button and starts the cap animation. wait_iodine then enables
        /// listofthing[1]'s animator after 2 seconds, and 2 seconds later enables listofthing[2]'s
        /// collider, pulses it and shows the hand hint.
        /// </summary>
        public void iodine_btn()
        {
            Config.ButtonUI("band1", false);
            Config.Animator_fun("cap", true);
            Config.scale_fun(listofthing[1].name, false);
            Config.Particle_fun("iodinepart", true);
            StartCoroutine("wait_iodine");

        }
        IEnumerator wait_iodine()
        {
            yield return new WaitForSeconds(2f);
            Config.Animator_fun(listofthing[1].name, true);
    
            yield return new WaitForSeconds(2f);
            Config.BoxCollider_fun(listofthing[2].name, true);
            Config.scale_fun(listofthing[2].name, true);
            Config.Sprite_fun("hand", true);

        }

        /// <summary>
        /// Unity runs this trigger message as a coroutine, which lets the band2 branch wait. Only
        /// the object named boy3 reacts, and only to colliders tagged band. The band loses its Drag
        /// component and collider so it cannot be dragged again or retrigger.
        /// </summary>
        IEnumerator OnTriggerEnter(Collider other)
        {

            if (gameObject.transform.name == "boy3" && other.gameObject.transform.tag == "band")
            {

                Destroy(other.gameObject.GetComponent<Drag>());
                Config.BoxCollider_fun(other.gameObject.name, false);
                Config.scale_fun(other.gameObject.name, false);

                Config.Animator_fun(other.gameObject.name, true);

                Config.Particle_fun("bandpart", true);
                Config.Sprite_fun("hand", false);
                Config.AudioSource_fun("sparksound", true);
                // band0 unlocks step button 1. band2 animates cut2 and, 2 seconds later, slides
                // nxtbtn to local x 306.
                if (other.gameObject.name == "band0")
                {

                    Config.scale_fun(listofbtn[1].name, true);
                    Config.AudioSource_fun("sparksound", true);
                    listofbtn[1].GetComponent<UnityEngine.UI.Button>().enabled = true;
                }

                if (other.gameObject.name == "band2")
                {
                    Config.Animator_fun("cut2", true);

                    Config.AudioSource_fun("sparksound", true);
                    yield return new WaitForSeconds(2f);
                    iTween.MoveTo(GameObject.Find("nxtbtn"), iTween.Hash(
                           "x", 306f, "islocal", true,
                           "time", 1f, "easetype", iTween.EaseType.easeInBounce));

                }
                yield return new WaitForSeconds(1f);



            }
        }

    }
}
