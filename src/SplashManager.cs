/*
 * When the first-launch flag reads false, sets it along with the music, sound and first gameplay
 * unlock flags, then loads build index 1 after 5.7 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashManager : MonoBehaviour {
	// Use this for initialization
	void Start ()
    {

        if (!MyUtils.GetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME))
		{
            MyUtils.SetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME, true);
            MyUtils.SetBool (MyConstants.MUSIC, true);
            MyUtils.SetBool (MyConstants.SOUND, true);
			MyUtils.SetBool ("gameplay-0", true);
        }
       Invoke ("ChangeScene", 5.7f);
	}

    void ChangeScene()
    {
        SceneManager.LoadScene(1);
    }
}
