/*
 * Drives the home screen. It fixes the camera aspect and shows a top banner. Play runs an
 * animation and particles, then loads the loading scene two seconds later.
 */
using UnityEngine;

namespace brilarix
{
    public class HomeScene : MonoBehaviour
    {
        public UnityEngine.UI.Button btn;
        /// <summary>
        /// Static, so it survives scene reloads. The first Start sees 0 and leaves it at 1. Every
        /// later Start sees 1, destroys "b.g16 (1)", resets it and ends at 1 again.
        /// </summary>
        static int bgval = 0;

        // Use this for initialization
        void Start()
        {
            Camera.main.aspect = 1.5f;
             DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerTop);

            if (bgval == 1)
            {
                Destroy(GameObject.Find("b.g16 (1)"));
                bgval = 0;

            }
            bgval++;
          



        }

        // Update is called once per frame
        void Update()
        {



        }

        public void plybtn()
        {
            // Disabling the button first keeps repeat taps from queuing more loads during the
            // 2-second wait.
            btn.GetComponent<UnityEngine.UI.Button>().enabled=false;
            Config.Animator_fun("plybtn", false);
            Config.Particle_fun("playbtnpart", true);
            Invoke("wait_nxt", 2f);
            


        }
        public void wait_nxt()
        {
            // Set before the load so the value is already in place when the loading scene starts.
            LoadingScene.SceneNumber = 1;

            Application.LoadLevel("LoadingScene");

        }
        public void rateUs()
        {
            Config.Particle_fun("rateUspart", true);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.kidsgame");
        }
        public void moreFun()
        {
            Config.Particle_fun("funpart", true);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.developer");         
        }
    }
}
