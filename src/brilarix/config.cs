/*
 * Static helpers that find a scene object by name with GameObject.Find, then toggle one of its
 * components or start an iTween move or scale on it. The scene scripts pass object names, so each
 * name must match an active object in the loaded scene.
 */
using UnityEngine;

namespace brilarix
{
    public class Config : MonoBehaviour {

        /// <summary>
        /// GameObject.Find returns only active objects, so a missing or inactive name makes the
        /// GetComponent call here throw.
        /// </summary>
        public static void Animator_fun(string name,bool flag)
        {
            if (flag)
            {
                GameObject.Find(name).GetComponent<Animator>().enabled = true;
            }
            else if (!flag)
            {
                GameObject.Find(name).GetComponent<Animator>().enabled = false;
            }
        }
        public static void BoxCollider_fun(string name, bool flag)
        {
            if (flag)
            {
                GameObject.Find(name).GetComponent<BoxCollider>().enabled = true;
            }
            else if (!flag)
            {
                GameObject.Find(name).GetComponent<BoxCollider>().enabled = false;
            }
        }
        /// <summary>
        /// Slides the object to local x 392 over 2 seconds while scaling it to (2.5, 3.5, 1) and
        /// back in a repeating 1-second ping-pong loop.
        /// </summary>
        public static void NextScene_fun(string obj)
        {

            iTween.MoveTo(GameObject.Find(obj), iTween.Hash(
            "x", 392f,"islocal",true,

            "time", 2,"easetype",iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find(obj), iTween.Hash(
                    "scale", new Vector3(2.5f, 3.5f, 1),
            "time", 1, "looptype", "pingpong",
            "easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
        }
        /// <summary>
        /// Unlike the other toggles, this assigns the flag straight to SpriteRenderer.enabled.
        /// </summary>
        public static void Sprite_fun(string  obj, bool flag)
        {
            GameObject.Find(obj).GetComponent<SpriteRenderer>().enabled = flag;
        }
        /// <summary>
        /// Removes only the Drag component, leaving the object itself in the scene.
        /// </summary>
        public static void Destroy_fun(string  obj)
        {
            Destroy(GameObject.Find(obj).GetComponent<Drag>());
        }
        public static void Particle_fun(string obj,bool flag)
        {
            if(flag)
            GameObject.Find(obj).GetComponent<ParticleSystem>().Play();
            else if(!flag)
                GameObject.Find(obj).GetComponent<ParticleSystem>().Stop();
        }
        public static void AudioSource_fun(string obj, bool flag)
        {
             if(flag)
            GameObject.Find(obj).GetComponent<AudioSource>().Play();
            else if(!flag)
                GameObject.Find(obj).GetComponent<AudioSource>().Stop();
        }
        /// <summary>
        /// Takes the Button reference directly, while ButtonUI below looks the object up by name
        /// first.
        /// </summary>
        public static void Button_UI(UnityEngine.UI.Button obj,bool flag)
        {
            if (flag)
            {
                obj.GetComponent<UnityEngine.UI.Button>().enabled=true;
            }
            else if (!flag)
            {
                obj.GetComponent<UnityEngine.UI.Button>().enabled = false;
            }
        }
        public static void ButtonUI(string name, bool flag)
        {
            if (flag)
            {
                GameObject.Find(name).GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
            else if (!flag)
            {
                GameObject.Find(name).GetComponent<UnityEngine.UI.Button>().enabled = false;
            }
        }
        /// <summary>
        /// True starts a pulse: the object scales to 1.2 in 0.4 seconds and back, looping in
        /// ping-pong. False tweens the scale back to 1 over 0.4 seconds.
        /// </summary>
        public static void scale_fun(string name, bool flag)
        {
            if (flag)
            {
                iTween.ScaleTo(GameObject.Find(name), iTween.Hash(
                   "scale", new Vector3(1.2f, 1.2f, 1),
                   "time", 0.4f, "looptype", "pingpong",
                   "easetype", iTween.EaseType.linear,"islocal",true));
            }
            else if(!flag)
            {

                iTween.ScaleTo(GameObject.Find(name), iTween.Hash(
                   "scale", new Vector3(1f, 1f, 1f),
                   "time", 0.4f, "easetype", iTween.EaseType.linear,"islocal",true));
            }
        }
        /// <summary>
        /// speed is passed as the tween time in seconds, so larger values move more slowly.
        /// </summary>
        public static void move_fun(string obj, float x,float y,float speed)
        {
            iTween.MoveTo(GameObject.Find(obj), iTween.Hash(
                        "x", x, "y",y,"islocal",true,
                        "time",speed,"easetype",iTween.EaseType.linear));

        }
    }
}
