/*
 * Touching this trigger freezes the game as a boss pause: it plays a sound, shows the pause
 * overlay and its talk text, and sets a shared flag that Update turns into a zero time scale.
 */
using UnityEngine;

[System.Serializable]
public class boss2pause : MonoBehaviour
{
        public AudioClip soundPause;

        [System.NonSerialized]
        public static bool pauseBoo = false;

        static boss2pause()
        {
        
        }

        public void Update()
        {
                if(pauseBoo == true)
                {
                        Time.timeScale = 0;
                        // Update still runs while time is frozen; Random.Range with ints excludes
                        // 1000, so only 999 passes and each paused frame has a one-in-1000 chance
                        // to end the pause.
                        int i = Random.Range(0,1000);

                        if( i > 998)
                        {
                                 i = 0;
                                 storystage7.musicPlay = 2;
                                 pauseGUI.alpha = 0;
                                 pauseGUI.talkMode = false;
                                 pauseBoo = false;
                        }
                }

                if(pauseBoo == false)
                        Time.timeScale = 1;
        }

        public void OnTriggerEnter(Collider other)
        {
                if (other.tag == "Player")
                {
                        GetComponent<AudioSource>().clip = soundPause;
                        GetComponent<AudioSource>().Play();
                        storystage7.musicPlay = 1;
                        pauseGUI.alpha = 1;
                        pauseGUI.talkMode = true;
                        pauseBoo = true;
                }
        }
}
