/*
 * Drives the menu scene by switching which of four panels is active: 0 is the start menu, 1 the
 * level list, 2 the quit prompt and 3 the loading view. Choosing a level stores its number in the
 * static levels_num for the gameplay scene and loads that scene three seconds later. The sound
 * preference is written by OnSound and re-read by Update on every frame to set the listener and
 * the two sound buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_manager : MonoBehaviour {
	public GameObject[] Panels;
	public GameObject[] main_menu;
	public GameObject[] levels;
	public GameObject[] exit;
	public GameObject[] SoundBtn;
	public static int levels_num;

	/// <summary>
	/// Game_manager.level_next is true after a finished level, so the level list opens instead of
	/// the start menu, and the flag is cleared so a later visit starts at the menu.
	/// </summary>
	void Start(){
		if (Game_manager.level_next == false){
			Panels [0].SetActive (true);
			Panels [1].SetActive (false);
			Panels [2].SetActive (false);
			Panels [3].SetActive (false);
		}
		if (Game_manager.level_next == true){
			Game_manager.level_next = false;
			Panels [1].SetActive (true);
			Panels [0].SetActive (false);
			Panels [2].SetActive (false);
			Panels [3].SetActive (false);
		}
	}

	public void Levels_show(int level_number){
		AdsManager.Instance.ShowAppLovinStartapp();
		levels_num = level_number;
		Panels [3].SetActive (true);
		Panels [1].SetActive (false);
		Panels [0].SetActive (false);
		Panels [2].SetActive (false);
		// Invoke finds Scene_Load by its name string, so renaming that method stops the delayed
		// load.
		Invoke ("Scene_Load",3f);
	}
	public void Scene_Load(){
		Application.LoadLevel("GamePlay");
	}

	public void OnPlay(){
		Panels [0].SetActive (false);
		Panels [1].SetActive (true);
		Panels [2].SetActive (false);
		Panels [3].SetActive (false);
	}
	public void OnSound(string sound_game){
		if(sound_game == "Soundon"){
			AudioListener.pause = true;
			SoundBtn [0].SetActive (false);
			SoundBtn [1].SetActive (true);
			PlayerPrefs.SetInt("sound",2);
		}
		else if (sound_game == "Soundoff"){
			AudioListener.pause = false;
			SoundBtn [1].SetActive (false);
			SoundBtn [0].SetActive (true);
			PlayerPrefs.SetInt("sound",3);
		}
	}

	public void OnQuit(){
		Panels [0].SetActive (false);
		Panels [1].SetActive (false);
		Panels [2].SetActive (true);
		Panels [3].SetActive (false);
	}

	public void RateUs(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.taxistunt");
	}

	public void OnBack(){
		Panels [0].SetActive (true);
		Panels [1].SetActive (false);
		Panels [2].SetActive (false);
		Panels [3].SetActive (false);
	}
	public void OnQuit_yes(){
		Application.Quit ();
	}

	public void OnQuit_No(){
		Panels [0].SetActive (true);
		Panels [1].SetActive (false);
		Panels [2].SetActive (false);
		Panels [3].SetActive (false);
	}

	void Update(){
		// While the level list is shown, each frame makes children 0 through the saved levels
		// value interactable; with levels at 3 the first four buttons can be pressed.
		for(int i = 0; i <= PlayerPrefs.GetInt("levels"); i++){
			if(Panels[1].activeSelf){
				GameObject.FindGameObjectWithTag("Levels").transform.GetChild(i).GetComponent<Button>().interactable = true;
			}
		}
		if (Game_manager.level_next == true) {
			Panels[1].SetActive(true);
			Panels[0].SetActive (false);
			Panels [2].SetActive (false);
			Panels [3].SetActive (false);
		}
		// Sound codes are 0 when never set and 3 for audio playing, and 2 for paused, matching the
		// values OnSound writes.
		if (PlayerPrefs.GetInt ("sound", 0) == 0) {
			AudioListener.pause = false;
			SoundBtn [1].SetActive (false);
			SoundBtn [0].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("sound", 0) == 2) {
			AudioListener.pause = true;
			SoundBtn [0].SetActive (false);
			SoundBtn [1].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("sound", 0) == 3) {
			AudioListener.pause = false;
			SoundBtn [1].SetActive (false);
			SoundBtn [0].SetActive (true);
		}
	}
}
