/*
 * Runs the level select screen. Start enables the buttons of unlocked gameplays. loadScene stores
 * the chosen level in the static gameplayNumber and shows the loading panel, then calls LOADING_2
 * between two 2 second waits. Finally it loads the scene named Scene plus the level number, such
 * as Scene3 for 3.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class selectionManager : MonoBehaviour
{
    public static int gameplayNumber;
    public GameObject loadingPanel;
	public GameObject[] gameplays;

	void Start()
	{
		gameplayNumber = 0;
		unlockGameplay();
		AdsController._adsController.SHOW_BANNER ();
	}

	void Update()
	{

	}

	public void loadScene(int levelNo)
	{
		StartCoroutine(playScene(levelNo));
	}

	IEnumerator playScene(int levelNo)
    {
		gameplayNumber = levelNo;
        Singleton<SoundControlPanel>.Instance.playbuttontapSound();
        Exit.stopAtLoading = true;
		loadingPanel.SetActive (true);
		yield return new WaitForSeconds (2);

		AdsController._adsController.LOADING_2 ();
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene("Scene" + levelNo);


	}
	public void unlockGameplay()
	{
		for (int i = 0; i < gameplays.Length; i++) 
		{
			print ("gameplay-" + i + " ----> " + MyUtils.GetBool ("gameplay-" + i ));
			// Only unlocked entries are changed; a gameplay whose flag is false keeps the
			// interactable state it has in the scene.
			if (MyUtils.GetBool ("gameplay-" + i)) 
			{
				gameplays [i].GetComponent<Button> ().interactable = true;
				gameplays [i].transform.GetChild (0).GetComponent<Button> ().interactable = true;
                }
		}
	}

}
