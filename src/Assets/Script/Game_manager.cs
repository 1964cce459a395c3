/*
 * Runs one gameplay level. Start reads the level number chosen in the menu, activates that level's
 * layout and the car for its group, and places the car and two passengers at the layout's first
 * three children. Each frame, Update copies Vehicle_Script's static health into the slider, counts
 * down the timer, and reacts to the completion and failure flags that Vehicle_Script sets. Panels
 * are 0 complete, 1 failed, 2 paused and 3 in-game controls. Pause, completion and failure set
 * Time.timeScale to 0.0001, and leaving the scene sets it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game_manager : MonoBehaviour {
	public GameObject[] levels_load;
	public GameObject[] vehicles;
	public GameObject[] panels;
	public GameObject[] passengers;
	public static bool level_next;
	public int i;
	public Slider damage;
	public static float timer;
	public bool issteering = true;
	public bool isaccelometer = true;
	public Text timeShow;

	void Start(){
		timer = 80;

		if(PlayerPrefs.GetInt("sound",0) == 0){
			AudioListener.pause = false;
		}	
		if(PlayerPrefs.GetInt("sound",0) == 2){
			AudioListener.pause = true;
		}
		if(PlayerPrefs.GetInt("sound",0) == 3){
			AudioListener.pause = false;
		}
		// levels_num counts from 1 and levels_load from 0, hence the i-1 index.
		i = GUI_manager.levels_num;
		levels_load [i-1].SetActive (true);

		// The second test covers the first, so levels 1 to 5 use vehicle 0, 6 to 10 vehicle 1 and
		// 11 to 15 vehicle 2, and a level above 15 activates no car. Only this branch activates
		// the passengers; the other branches only move them.
		if((i == 1)||(i<=5)){
			vehicles [0].SetActive (true);
			panels [3].SetActive (true);
			passengers [0].SetActive (true);
			passengers [1].SetActive (true);
			panels[2].SetActive (false);
			panels[1].SetActive (false);
			panels[0].SetActive (false);
			GameObject.FindGameObjectWithTag("RCC_cam_tag").GetComponent<RCC_Camera>().playerCar = vehicles[0].transform;
			vehicles[0].transform.position = levels_load[i-1].transform.GetChild(0).transform.position;
			vehicles[0].transform.rotation = levels_load[i-1].transform.GetChild(0).transform.rotation;
			passengers[0].transform.position = levels_load[i-1].transform.GetChild(1).transform.position;
			passengers[0].transform.rotation = levels_load[i-1].transform.GetChild(1).transform.rotation;
			passengers[1].transform.position = levels_load[i-1].transform.GetChild(2).transform.position;
			passengers[1].transform.rotation = levels_load[i-1].transform.GetChild(2).transform.rotation;
		}
			else if((i == 6)||(i<=10)){
			vehicles [1].SetActive (true);
			panels [3].SetActive (true);
			panels[2].SetActive (false);
			panels[1].SetActive (false);
			panels[0].SetActive (false);
			GameObject.FindGameObjectWithTag("RCC_cam_tag").GetComponent<RCC_Camera>().playerCar = vehicles[1].transform;
			vehicles[1].transform.position = levels_load[i-1].transform.GetChild(0).transform.position;
			vehicles[1].transform.rotation = levels_load[i-1].transform.GetChild(0).transform.rotation;
			passengers[0].transform.position = levels_load[i-1].transform.GetChild(1).transform.position;
			passengers[0].transform.rotation = levels_load[i-1].transform.GetChild(1).transform.rotation;
			passengers[1].transform.position = levels_load[i-1].transform.GetChild(2).transform.position;
			passengers[1].transform.rotation = levels_load[i-1].transform.GetChild(2).transform.rotation;
		}
			else if((i == 11)||(i<=15)){
			vehicles [2].SetActive (true);
			panels [3].SetActive (true);
			panels[2].SetActive (false);
			panels[1].SetActive (false);
			panels[0].SetActive (false);
			GameObject.FindGameObjectWithTag("RCC_cam_tag").GetComponent<RCC_Camera>().playerCar = vehicles[2].transform;
			vehicles[2].transform.position = levels_load[i-1].transform.GetChild(0).transform.position;
			vehicles[2].transform.rotation = levels_load[i-1].transform.GetChild(0).transform.rotation;
			passengers[0].transform.position = levels_load[i-1].transform.GetChild(1).transform.position;
			passengers[0].transform.rotation = levels_load[i-1].transform.GetChild(1).transform.rotation;
			passengers[1].transform.position = levels_load[i-1].transform.GetChild(2).transform.position;
			passengers[1].transform.rotation = levels_load[i-1].transform.GetChild(2).transform.rotation;
		}
	}

	void Update(){
		damage.value = Vehicle_Script.player_health;

		timer -= Time.deltaTime;
		timeShow.text = (Mathf.RoundToInt(timer).ToString());
		// This is true only on the frame the timer crosses 1. With 1.02 left and a 0.03 step, the
		// timer drops to 0.99 and 0.99 + 0.03 > 1, while on later frames the second test fails.
		if(timer <= 1 && timer + Time.deltaTime > 1){
			Vehicle_Script.fcom = true;
		}
		if (Vehicle_Script.lcom == true) {
			AdsManager.Instance.ShowAppLovinStartapp ();
			Time.timeScale = 0.0001f;
			panels [0].SetActive (true);
			panels [1].SetActive (false);
			panels [2].SetActive (false);
			panels [3].SetActive (false);
			// Clearing lcom makes this block run once per completion. The saved levels value only
			// rises, so replaying an earlier level keeps the higher unlock.
			Vehicle_Script.lcom = false;
			if(GUI_manager.levels_num>PlayerPrefs.GetInt("levels")){
				PlayerPrefs.SetInt ("levels", GUI_manager.levels_num);
			}
		}
		if (Vehicle_Script.fcom == true) {
			// Invoke counts scaled time, so the fail panel appears one second later; clearing the
			// flag keeps this raise from queuing more calls.
			Invoke ("Fail", 1f);
			Vehicle_Script.fcom = false;
		}
	}

	public void Fail(){
		AdsManager.Instance.Evnonix_Heyzapp ();
		Time.timeScale = 0.0001f;
		panels [1].SetActive (true);
		panels [0].SetActive (false);
		panels [2].SetActive (false);
		panels [3].SetActive (false);
	}

	public void Pause_game(){
		AdsManager.Instance.ShowUnityAdd ();
		Time.timeScale = 0.0001f;
		panels [2].SetActive (true);
		panels [3].SetActive (false);
		panels [1].SetActive (false);
		panels [0].SetActive (false);
	}

	public void Resume_game(){
		Time.timeScale = 1f;
		panels [2].SetActive (false);
		panels [0].SetActive (false);
		panels [1].SetActive (false);
		panels [3].SetActive (true);
	}

	public void Home_game(){
		Time.timeScale = 1f;
		Application.LoadLevel ("Loading");
		// Clearing level_next makes the menu open on its start panel.
		level_next = false;
		panels [3].SetActive (false);
		panels [2].SetActive (false);
		panels [1].SetActive (false);
		panels [0].SetActive (false);

	}

	public void Restart_game(){
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1f;
		panels[3].SetActive (true);
		panels [0].SetActive (false);
		panels [1].SetActive (false);
		panels [2].SetActive (false);
	}

	public void Next_game(){
		Application.LoadLevel ("Main Menu");
		Time.timeScale = 1f;
		// With level_next true, GUI_manager opens the level list in the menu.
		level_next = true;
	}

	/// <summary>
	/// The two flags start true. Both true goes to both off, both off goes to steering wheel only,
	/// and steering alone goes to accelerometer with both flags true again. Presses therefore cycle
	/// off, wheel, accelerometer.
	/// </summary>
	public void ControlSwitch(){
		if(!issteering&&!isaccelometer){
			issteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			RCC_Settings.Instance.useAccelerometerForSteering = false;
		}
		else if(issteering&&!isaccelometer){
			isaccelometer = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useAccelerometerForSteering = true;
		}
		else{
			issteering = false;
			isaccelometer = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useAccelerometerForSteering = false;
		}
	}
}
