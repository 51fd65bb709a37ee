/*
 * Runs the in-game HUD and level flow for the City, Forest and Snow scenes. Start resets the
 * panels, reads each scene's saved level number and shows a mission popup that hides itself after
 * four seconds. Each frame, Update picks the level's goal by level number modulo 5 and checks it
 * against the jet ski's meters, coins or jumps. On success it advances and saves the level, then
 * runs setToLevelComplete at once or after a short Invoke delay. setToLevelComplete switches to
 * the result panel, may schedule rate or share popups and stages the result tweens, while button
 * presses go through OnClick, which waits 0.35 s before acting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InGameHandler : MonoBehaviour {
	
	/// <summary>
	/// Cached instance. The getter fills it on first use with a scene search, so a read returns
	/// null while no InGameHandler exists in the scene.
	/// </summary>
	static InGameHandler _instance = null;
	public static InGameHandler Instance {
		get {
			if(_instance == null){
				_instance = FindObjectOfType(typeof(InGameHandler)) as InGameHandler;
			}
			return _instance;
		}
		// The setter lets another object replace or clear the cached instance; clearing it makes
		// the next get search the scene again.
		set {
			_instance = value;
		}
	}
	/// <summary>
	/// Panels by index: 0 is shown during play, 2 is the pause page and 3 is the level complete
	/// page. This class hides index 1 in every case.
	/// </summary>
	public GameObject[] _UIPanel;
	/// <summary>
	/// Mission and Target are replaced in Start by lookups along their Canvas paths, so values
	/// assigned in the inspector are overwritten.
	/// </summary>
	public GameObject Mission;
	public  Text TEXT_COINS, TEXT_METERS, TEXT_COLLECTED_COINS, TEXT_BEST_DISTANCE;
	public  Image TEX_RESULT_BG, TEX_BEST_DISTANCE;
	public  Text TEXT_DISTANCE, Target;
	public  Button BTN_SHARE, BTN_RETRY, BTN_HOME_SYMBOL;
	public  Text TEXT_COLLECTED_COINS_COMPLETE, TEXT_BEST_DISTANCE_COMPLETE;
	public  Image TEX_RESULT_BG_COMPLETE, TEX_BEST_DISTANCE_COMPLETE;
	public  Text TEXT_DISTANCE_COMPLETE;
	public  Button BTN_SHARE_COMPLETE, BTN_FACEBOOK_SHARE, BTN_RETRY_COMPLETE, BTN_HOME_SYMBOL_COMPLETE;
	public  Button BTN_SHOW_MISSION;
	/// <summary>
	/// Level numbers are read once in Start and are not updated when a level is won, so
	/// setToLevelComplete compares the rate and share lists against the level that was just played.
	/// </summary>
	int LevelNumberCity;
	int LevelNumberForest;
	int LevelNumberSnow;

	/// <summary>
	/// isMissionShow is true while the mission popup is up, and isBtnShowMission lets Update show
	/// the button that reopens it. The two are always set opposite to each other.
	/// </summary>
	public bool isMissionShow;
	public bool isBtnShowMission;
	/// <summary>
	/// Read by OnClickComplete: while either is true, the share, retry and home buttons on the
	/// result pages do nothing.
	/// </summary>
	public bool Israteactive;
	public bool isshareacrive;
	/// <summary>
	/// Goal text last fetched for the current level and shown in the mission popup.
	/// </summary>
	string target;


	/// <summary>
	/// Order matters here: the mission objects must be found before ShowMissionPopUp writes to
	/// them, and the state is set to INGAME only after the popup is up.
	/// </summary>
	void Start () {

		// Music is replaced only when a different clip is playing, so a restart with the play
		// music already on leaves it running.
		if(SoundManager.currentMusicClip != SOUND_CLIP.SD_PLAY_BG){
			SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_PLAY_BG,1f);
		}
		if(AdsManager.Instance){
			AdsManager.Instance.RequestToShowAds(ADS_STATE.INGAME_PAGE,0f);
		}


		// Begin with only the play panel visible; the pause and result panels stay hidden until a
		// button or the end of the level turns them on.
		_UIPanel[0].gameObject.SetActive(true);
		_UIPanel[1].gameObject.SetActive(false);
		_UIPanel[2].gameObject.SetActive(false);
		_UIPanel[3].gameObject.SetActive(false);

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save starts at level 0, which
		// the Update checks treat like a multiple of 5.
		LevelNumberCity = PlayerPrefs.GetInt("LevelNumberCity");
		LevelNumberForest = PlayerPrefs.GetInt("LevelNumberForest");
		LevelNumberSnow = PlayerPrefs.GetInt("LevelNumberSnow");

		// GameObject.Find returns null for a path it cannot resolve, and GetComponent on that null
		// then throws, so these Canvas hierarchy names must match the scene.
		BTN_SHOW_MISSION = GameObject.Find("Canvas/Target/BTN_SHOW_MISSION").GetComponent<Button>();

		Mission = GameObject.Find("Canvas/Mission");
		Target = GameObject.Find("Canvas/Mission/Target").GetComponent<Text>();

		ShowMissionPopUp();
		GameStates.SetCurrentStateTO(GAME_STATE.INGAME);

		print("LevelNumberCity" + LevelNumberCity);

	
	}

	/// <summary>
	/// Called by Invoke four seconds after ShowMissionPopUp. It hides the popup and lets Update
	/// show the reopen button again.
	/// </summary>
	void HideMissionPopUp()
	{
		isBtnShowMission = true;
		isMissionShow = false;
		Mission.gameObject.SetActive(false);
	}
	/// <summary>
	/// Shows the current level's goal as "Level N : goal" for whichever scene is loaded, then
	/// schedules its own hiding. At most one of the three scene branches can match. OnClickComplete
	/// opens it only while it is hidden, so hide calls do not pile up.
	/// </summary>
	void ShowMissionPopUp()
	{
		isMissionShow = true;
		isBtnShowMission = false;
		Mission.gameObject.SetActive(true);	
		
		if(Application.loadedLevelName == "City")
		{
			// The level is read fresh from PlayerPrefs here rather than from the cached fields.
			target = DatabaseHandler.Instance.GetTargetVal(PlayerPrefs.GetInt("LevelNumberCity"));
			Target.text = "Level "+ PlayerPrefs.GetInt("LevelNumberCity") + " : " + target;
			
		}
		if(Application.loadedLevelName == "Forest")
		{
			target = DatabaseHandler.Instance.GetTargetVal(PlayerPrefs.GetInt("LevelNumberForest"));
			Target.text = "Level "+ PlayerPrefs.GetInt("LevelNumberForest") + " : " + target;
		
		}
		if(Application.loadedLevelName == "Snow")
		{
			
			target = DatabaseHandler.Instance.GetTargetVal(PlayerPrefs.GetInt("LevelNumberSnow"));
			Target.text = "Level "+ PlayerPrefs.GetInt("LevelNumberSnow") + " : " + target;
		}

		
		// Invoke looks the method up by its string name, so renaming HideMissionPopUp would stop
		// the popup from hiding without any compile error.
		Invoke("HideMissionPopUp",4f);


	}

	/// <summary>
	/// Runs every frame: toggles the reopen button, checks the level goal, refreshes the HUD and
	/// result texts, and saves best distance and coins.
	/// </summary>
	void Update()
	{
		// The reopen button is shown only during play and only after the popup has hidden itself;
		// pausing or finishing the level hides it.
		if(isBtnShowMission && GameStates.currentState == GAME_STATE.INGAME)
		{
			BTN_SHOW_MISSION.gameObject.SetActive(true);
		}
		else{
			BTN_SHOW_MISSION.gameObject.SetActive(false);
		}


		// Goal by level number modulo 5: 1 needs meters, 2 coins, 3 jumps, 4 meters and coins, and
		// 0 meters and jumps. The column of targetValDouble is the remainder minus one, with 0
		// using column 4. For example, level 7 gives 7 % 5 = 2, so the goal is coinCount >=
		// targetValDouble[0,1].
		if(Application.loadedLevelName == "City")
		{
			// Every branch needs a jet ski, onlyOnce still false and a state other than
			// LEVEL_FAIL, so a failed run cannot also win. This first case calls
			// setToLevelComplete straight away; the others delay it through Invoke.
			if(LevelNumberCity%5 == 1 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,0])
			{
				
				// Set first so that later frames skip every branch, even while a delayed
				// setToLevelComplete is still pending.
				onlyOnce = true;
				// The saved level is advanced through GameManager, not the local field, which
				// keeps its old value for the rest of this scene.
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt("LevelNumberCity",GameManager.Instance.LevelNumberCity);
				setToLevelComplete();
				Debug.Log("Level Complete");
				
				
				
				// Switch to the win music unless it is already playing, and stop the acceleration
				// sound on the jet ski.
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				// The level complete ad is requested with the configured delay, and only when an
				// AdsManager exists.
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
			
			}

			// Coin goal; the completion screen follows after 1 second.
			if(LevelNumberCity%5 == 2 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble[0,1])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt("LevelNumberCity",GameManager.Instance.LevelNumberCity);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}

			// Jump goal; this case waits 1.3 seconds before the completion screen.
			if(LevelNumberCity%5 == 3 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble[0,2])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt("LevelNumberCity",GameManager.Instance.LevelNumberCity);
				Invoke("setToLevelComplete",1.3f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
			}
			
			// Both parts must hold: row 0 of column 3 is the meters target and row 1 of column 3
			// is the coin target.
			if(LevelNumberCity%5 == 4 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,3] && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble[1,3])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt("LevelNumberCity",GameManager.Instance.LevelNumberCity);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}

			// Level numbers that are multiples of 5, including 0, need both meters and jumps, read
			// from column 4.
			if(LevelNumberCity%5 == 0 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,4] && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble[1,4])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt("LevelNumberCity",GameManager.Instance.LevelNumberCity);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
		}

		// Same five goal cases as City, applied to the Forest level number and saved under the
		// Forest key.
		if(Application.loadedLevelName == "Forest")
		{
			if(LevelNumberForest%5 == 1 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,0])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt("LevelNumberForest",GameManager.Instance.LevelNumberForest);
				setToLevelComplete();
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
			
			// Forest coin goal, with a 1 second delay before the completion screen.
			if(LevelNumberForest%5 == 2 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble[0,1])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt("LevelNumberForest",GameManager.Instance.LevelNumberForest);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
			
			// Forest jump goal, with a 1.3 second delay.
			if(LevelNumberForest%5 == 3 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble[0,2])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt("LevelNumberForest",GameManager.Instance.LevelNumberForest);
				Invoke("setToLevelComplete",1.3f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
			}
			
			if(LevelNumberForest%5 == 4 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,3] && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble[1,3])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt("LevelNumberForest",GameManager.Instance.LevelNumberForest);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
			
			if(LevelNumberForest%5 == 0 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,4] && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble[1,4])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt("LevelNumberForest",GameManager.Instance.LevelNumberForest);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
		}

		// Same five goal cases again, for the Snow level number and its own key.
		if(Application.loadedLevelName == "Snow")
		{
			if(LevelNumberSnow%5 == 1 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,0])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt("LevelNumberSnow",GameManager.Instance.LevelNumberSnow);
				setToLevelComplete();
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
			
			// Snow coin goal, with a 1 second delay.
			if(LevelNumberSnow%5 == 2 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble[0,1])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt("LevelNumberSnow",GameManager.Instance.LevelNumberSnow);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
			
			// Snow jump goal, with a 1.3 second delay.
			if(LevelNumberSnow%5 == 3 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble[0,2])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt("LevelNumberSnow",GameManager.Instance.LevelNumberSnow);
				Invoke("setToLevelComplete",1.3f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
			}

			if(LevelNumberSnow%5 == 4 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,3] && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble[1,3])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt("LevelNumberSnow",GameManager.Instance.LevelNumberSnow);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}

			if(LevelNumberSnow%5 == 0 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble[0,4] && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble[1,4])
			{
				
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt("LevelNumberSnow",GameManager.Instance.LevelNumberSnow);
				Invoke("setToLevelComplete",1f);
				Debug.Log("Level Complete");
				
				
				
				if(SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN){
					SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_WIN,1f);
					
				}
				SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL,SoundHandler.Instance.JetSkiTransform);
				
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE,gameConfigs.LcAdDelay);
				}
				
				
			}
		}



		// The HUD and both result pages show the same live values, rewritten every frame, so the
		// result texts are already current when a panel appears.
		if(JetSkiHandler.Instance)
		{
			TEXT_COINS.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.coinCount;
			TEXT_METERS.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.meters;

			TEXT_COLLECTED_COINS.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.coinCount;
			TEXT_COLLECTED_COINS_COMPLETE.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.coinCount;
			TEXT_DISTANCE.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.meters + " m";
			TEXT_DISTANCE_COMPLETE.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.meters + " m";

			// The best distance shown is chosen by GameManager.GoToScene, while the goal checks
			// above use the loaded scene name, so the two must name the same scene for the right
			// record to appear.
			if(GameManager.Instance.GoToScene == "City")
			{
				TEXT_BEST_DISTANCE.gameObject.GetComponent<Text>().text = "" + GameManager.Instance.BestDistance1+ " m";
				TEXT_BEST_DISTANCE_COMPLETE.gameObject.GetComponent<Text>().text = "" + GameManager.Instance.BestDistance1+ " m";
			}

			if(GameManager.Instance.GoToScene == "Forest"){
				TEXT_BEST_DISTANCE.gameObject.GetComponent<Text>().text = "" + GameManager.Instance.BestDistance2+ " m";
				TEXT_BEST_DISTANCE_COMPLETE.gameObject.GetComponent<Text>().text = "" + GameManager.Instance.BestDistance2+ " m";
			}
			if(GameManager.Instance.GoToScene == "Snow"){
				TEXT_BEST_DISTANCE.gameObject.GetComponent<Text>().text = "" + GameManager.Instance.BestDistance3+ " m";
				TEXT_BEST_DISTANCE_COMPLETE.gameObject.GetComponent<Text>().text = "" + GameManager.Instance.BestDistance3+ " m";
			}

		}

		// A new record is taken whenever meters reach or pass the stored best, and the int cast
		// drops any fraction. Because the test is >=, the record is written again every frame
		// while the run stays at or above it.
		if(GameManager.Instance.GoToScene == "City"  && JetSkiHandler.Instance && JetSkiHandler.Instance.meters >= GameManager.Instance.BestDistance1)
		{
			GameManager.Instance.BestDistance1 = (int)JetSkiHandler.Instance.meters;
			PlayerPrefs.SetInt("BestDistance1",GameManager.Instance.BestDistance1);
		}

		if(GameManager.Instance.GoToScene == "Forest" && JetSkiHandler.Instance && JetSkiHandler.Instance.meters >= GameManager.Instance.BestDistance2)
		{
			GameManager.Instance.BestDistance2 = (int)JetSkiHandler.Instance.meters;
			PlayerPrefs.SetInt("BestDistance2",GameManager.Instance.BestDistance2);
		}
		
		if(GameManager.Instance.GoToScene == "Snow"  && JetSkiHandler.Instance && JetSkiHandler.Instance.meters >= GameManager.Instance.BestDistance3)
		{
			GameManager.Instance.BestDistance3 = (int)JetSkiHandler.Instance.meters;
			PlayerPrefs.SetInt("BestDistance3",GameManager.Instance.BestDistance3);
		}
	


		// The coin total from GameManager is saved every frame; this class never changes it.
		PlayerPrefs.SetInt("TotalCoins",GameManager.Instance.TotalCoins);
	}

	/// <summary>
	/// Slides the game over result background, texts and buttons into place in a stagger:
	/// background at 0.5 s, coins at 0.6 s, distance at 0.7 s and buttons at 1 s. At 1.3 s the best
	/// distance badge and text fade in and pop to full scale. The scale tweens send
	/// iTweenOnComplete to this object when they end.
	/// </summary>
	public void SetToiTweenEffectForGameover(){
		
			iTween.MoveTo(TEX_RESULT_BG.gameObject, iTween.Hash( "y", 0, "time", 0.5, "delay", 0.5, "volume", 1.0  ));
			iTween.MoveTo(TEXT_COLLECTED_COINS.gameObject, iTween.Hash( "y", 63, "time", 0.5, "delay", 0.6, "volume", 1.0  ));
			iTween.MoveTo(TEXT_DISTANCE.gameObject, iTween.Hash( "y", 7, "time", 0.5, "delay", 0.7, "volume", 1.0  ));
			   
			iTween.MoveTo(BTN_SHARE.gameObject, iTween.Hash( "y", -160, "time", 0.5, "delay", 1, "volume", 1.0  ));
			iTween.MoveTo(BTN_RETRY.gameObject, iTween.Hash( "y", -160, "time", 0.5, "delay", 1, "volume", 1.0  ));
			iTween.MoveTo(BTN_HOME_SYMBOL.gameObject, iTween.Hash( "y", -160, "time", 0.5, "delay", 1, "volume", 1.0  ));
			
			iTween.FadeTo(TEX_BEST_DISTANCE.gameObject, iTween.Hash( "alpha", 1.0, "time", 0.1, "delay", 1.3, "easetype", iTween.EaseType.linear  ));
			iTween.ScaleTo(TEX_BEST_DISTANCE.gameObject, iTween.Hash(  "x", 1.0f, "y", 1.0f,"time", 0.2, "delay", 1.3, "volume", 1.0,"easetype",iTween.EaseType.easeOutElastic, "oncomplete", "iTweenOnComplete", "oncompletetarget", gameObject  ));
			
			iTween.FadeTo(TEXT_BEST_DISTANCE.gameObject, iTween.Hash( "alpha", 1.0, "time", 0.1, "delay", 1.3, "easetype", iTween.EaseType.linear  ));
			iTween.ScaleTo(TEXT_BEST_DISTANCE.gameObject, iTween.Hash(  "x", 1.0f, "y", 1.0f,"time", 0.2, "delay", 1.3, "volume", 1.0,"easetype",iTween.EaseType.easeOutElastic, "oncomplete", "iTweenOnComplete", "oncompletetarget", gameObject  ));
		
		
	}

	/// <summary>
	/// Set by the first call to SetToiTweenEffectForLevelComplete and never cleared, so the result
	/// page is staged at most once per scene load.
	/// </summary>
	bool isLevelCompleteStaged;

	/// <summary>
	/// Same staggered slide-in as the game over page but on the level complete objects, with the
	/// share button arriving earlier at 0.7 s.
	/// </summary>
	public void SetToiTweenEffectForLevelComplete(){
			// setToLevelComplete calls this once for each rate and share level that is not the one
			// won; the result page is staged only the first time.
			if(isLevelCompleteStaged) return;
			isLevelCompleteStaged = true;
			iTween.MoveTo(TEX_RESULT_BG_COMPLETE.gameObject, iTween.Hash( "y", 0, "time", 0.5, "delay", 0.5, "volume", 1.0  ));
			iTween.MoveTo(TEXT_COLLECTED_COINS_COMPLETE.gameObject, iTween.Hash( "y", 63, "time", 0.5, "delay", 0.6, "volume", 1.0  ));
			iTween.MoveTo(TEXT_DISTANCE_COMPLETE.gameObject, iTween.Hash( "y", 7, "time", 0.5, "delay", 0.7, "volume", 1.0  ));
			
			iTween.MoveTo(BTN_FACEBOOK_SHARE.gameObject, iTween.Hash( "y", -150, "time", 0.5, "delay", 0.7, "volume", 1.0  ));
			iTween.MoveTo(BTN_SHARE_COMPLETE.gameObject, iTween.Hash( "y", -265, "time", 0.5, "delay", 1, "volume", 1.0  ));
			iTween.MoveTo(BTN_RETRY_COMPLETE.gameObject, iTween.Hash( "y", -270, "time", 0.5, "delay", 1, "volume", 1.0  ));
			iTween.MoveTo(BTN_HOME_SYMBOL_COMPLETE.gameObject, iTween.Hash( "y", -265, "time", 0.5, "delay", 1, "volume", 1.0  ));
			
			iTween.FadeTo(TEX_BEST_DISTANCE_COMPLETE.gameObject, iTween.Hash( "alpha", 1.0, "time", 0.1, "delay", 1.3, "easetype", iTween.EaseType.linear  ));
			iTween.ScaleTo(TEX_BEST_DISTANCE_COMPLETE.gameObject, iTween.Hash(  "x", 1.0f, "y", 1.0f,"time", 0.2, "delay", 1.3, "volume", 1.0,"easetype",iTween.EaseType.easeOutElastic, "oncomplete", "iTweenOnComplete", "oncompletetarget", gameObject  ));
			
			iTween.FadeTo(TEXT_BEST_DISTANCE_COMPLETE.gameObject, iTween.Hash( "alpha", 1.0, "time", 0.1, "delay", 1.3, "easetype", iTween.EaseType.linear  ));
			iTween.ScaleTo(TEXT_BEST_DISTANCE_COMPLETE.gameObject, iTween.Hash(  "x", 1.0f, "y", 1.0f,"time", 0.2, "delay", 1.3, "volume", 1.0,"easetype",iTween.EaseType.easeOutElastic, "oncomplete", "iTweenOnComplete", "oncompletetarget", gameObject  ));
			
		
	}
	/// <summary>
	/// Ends a won level and is reached from Update, either directly or through Invoke. Setting
	/// LEVEL_COMPLETE also makes Update hide the reopen button. It then shows panel 3, checks the
	/// rate and share lists for the level just played, and removes the jet ski after 1.6 s.
	/// </summary>
	void setToLevelComplete(){
		isBtnShowMission = false;
		GameStates.SetCurrentStateTO(GAME_STATE.LEVEL_COMPLETE);
		SoundHandler.Instance.playSound(11);
		OnPointerClick.Instance.Speed = 0.8f;
		
		HealthBar.Instance.BoatWakeEffect.gameObject.SetActive(false);
		Instance._UIPanel[0].gameObject.SetActive(false);
		Instance._UIPanel[1].gameObject.SetActive(false);
		Instance._UIPanel[2].gameObject.SetActive(false);
		Instance._UIPanel[3].gameObject.SetActive(true);
		// Each list entry either schedules its popup at 1.25 s, when it equals the level, or
		// stages the result page. With a list of [5, 10] and level 10, entry 5 stages the page and
		// entry 10 opens the popup, both in the same call. If both lists are empty, nothing here
		// stages the page.
		if(Application.loadedLevelName == "City"){
			print(gameConfigs.RateLevels_ex.Count + "City");
			for(int i = 0; i < gameConfigs.RateLevels_ex.Count; i++){
				print(gameConfigs.RateLevels_ex[i] + "         " + LevelNumberCity);
				// The rate popup also needs the stored IsRate flag to read "false", so a player who
				// has already rated is not asked again.
				if(gameConfigs.RateLevels_ex[i] == LevelNumberCity && PlayerPrefs.GetString(GameEnums.IsRate) == "false")
				{
					Invoke("Rateopen",1.25f);
				}
				
				else{
					SetToiTweenEffectForLevelComplete();
					print(" city 1");
				}
				
			}
			// The share list is walked the same way but checks no saved flag, so its popup is
			// scheduled every time that level is won.
			for(int i = 0; i < gameConfigs.ShareLevels_ex.Count; i++){
				print(gameConfigs.ShareLevels_ex[i] + "         " + LevelNumberCity);
				if(gameConfigs.ShareLevels_ex[i] == LevelNumberCity)
				{
					Invoke("shareopen",1.25f);
				}
				
				else{
					SetToiTweenEffectForLevelComplete();
					print(" city 1");
				}
				
			}
			
		}
		// Same rate and share checks, using the Forest level number.
		if(Application.loadedLevelName == "Forest"){
			for(int i = 0; i < gameConfigs.RateLevels_ex.Count; i++){
				print(gameConfigs.RateLevels_ex[i] + "         " + LevelNumberForest);
				if(gameConfigs.RateLevels_ex[i] == LevelNumberForest && PlayerPrefs.GetString(GameEnums.IsRate) == "false")
				{
					Invoke("Rateopen",1.25f);
				}
				
				else{
					SetToiTweenEffectForLevelComplete();
					print(" Forest 1");
				}
				
			}

			for(int i = 0; i < gameConfigs.ShareLevels_ex.Count; i++){
				print(gameConfigs.ShareLevels_ex[i] + "         " + LevelNumberForest);
				if(gameConfigs.ShareLevels_ex[i] == LevelNumberForest)
				{
					Invoke("shareopen",1.25f);
				}
				
				else{
					SetToiTweenEffectForLevelComplete();
					print(" Forest 1");
				}
				
			}
		}
		// Same rate and share checks, using the Snow level number.
		if(Application.loadedLevelName == "Snow"){
			for(int i = 0; i < gameConfigs.RateLevels_ex.Count; i++){
				print(gameConfigs.RateLevels_ex[i] + "         " + LevelNumberSnow);
				if(gameConfigs.RateLevels_ex[i] == LevelNumberSnow && PlayerPrefs.GetString(GameEnums.IsRate) == "false")
				{
					Invoke("Rateopen",1.25f);
				}
				
				else{
					SetToiTweenEffectForLevelComplete();
					print(" snow 1");
				}
				
			}
			for(int i = 0; i < gameConfigs.ShareLevels_ex.Count; i++){
				print(gameConfigs.ShareLevels_ex[i] + "         " + LevelNumberSnow);
				if(gameConfigs.ShareLevels_ex[i] == LevelNumberSnow)
				{
					Invoke("shareopen",1.25f);
				}
				
				else{
					SetToiTweenEffectForLevelComplete();
					print(" Snow 1");
				}
				
			}
		}
		Debug.Log("LevelNumberCity" + LevelNumberCity);
		// The player object is removed 1.6 s after the win, after the 1.25 s popup delay has
		// passed.
		Invoke("DestoyJet",1.6f);
		
	}


	/// <summary>
	/// Called by Invoke from setToLevelComplete when the level is on the rate list and the stored
	/// IsRate flag reads "false".
	/// </summary>
	void Rateopen()
	{
		RateUsHandler.Instance.ShowRateMePopup();

	}

	/// <summary>
	/// Called by Invoke from setToLevelComplete when the level is on the share list.
	/// </summary>
	void shareopen()
	{
		ShareUsHandler.Instance.ShowsharePopup();
	}


	/// <summary>
	/// Destroys the player object held by HealthBar, 1.6 s after a win.
	/// </summary>
	void DestoyJet(){
		Destroy(HealthBar.Instance.JetSkiPlayer.gameObject);
	}

	/// <summary>
	/// Guards the goal checks in Update; once a goal is met it stays true for the rest of this
	/// scene.
	/// </summary>
	bool onlyOnce;

	/// <summary>
	/// Entry point for UI buttons: the button name is passed as a string and handled after a 0.35 s
	/// wait.
	/// </summary>
	public void OnClick(string _click){
		StartCoroutine ( ieOnClick(_click));
		}
		
		IEnumerator ieOnClick(string _click){
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 this wait does not
		// finish.
		yield  return new WaitForSeconds(0.35f); 
		OnClickComplete(_click);
		}
		
		/// <summary>
		/// Plays click sound 4 and then acts on the name; a name with no case only plays the sound.
		/// </summary>
		void OnClickComplete(string _click){
		SoundHandler.Instance.playSound(4);
	     
		switch(_click){
		// Pause hides the mission popup, shows panel 2 and sets timeScale to 0, which freezes
		// scaled-time waits and Invoke calls.
		case "BTN_PAUSE":
			Debug.Log("BTN_PAUSE");
			Mission.gameObject.SetActive(false);
			GameStates.SetCurrentStateTO(GAME_STATE.PAUSE_PAGE);
			_UIPanel[0].gameObject.SetActive(false);
			_UIPanel[1].gameObject.SetActive(false);
			_UIPanel[2].gameObject.SetActive(true);
			_UIPanel[3].gameObject.SetActive(false);


			Time.timeScale = 0;
			break;
			
		case "BTN_SHARE":
			if(AdsManager.Instance){
				AdsManager.Instance.RequestToShare();
			}
			Debug.Log("BTN_SHARE");
			break;
			
		// The mission popup reopens only while it is hidden, which keeps a second hide Invoke from
		// being queued.
		case "BTN_SHOW_MISSION":
			if(!isMissionShow){
				Debug.Log("BTN_SHOW_MISSION");
				ShowMissionPopUp();

			}
			break;
			
			
		// This button and the later result buttons do nothing while a rate or share popup flag is
		// set.
		case "BTN_FACEBOOK_SHARE":
			if(!Instance.Israteactive && !Instance.isshareacrive){
				if(AdsManager.Instance){
					AdsManager.Instance.RequestToShare();
				}
				Debug.Log("BTN_FACEBOOK_SHARE");
			}
			break;
			
		// Game over retry marks the retry on GameManager and returns to the GameUI scene.
		case "BTN_RETRY":
		if(!Instance.Israteactive && !Instance.isshareacrive)
		{
			GameManager.Instance.isLevelFailRetry = true;
			
			Application.LoadLevel("GameUI");
			Debug.Log("BTN_RESTART");
		}
			break;
			
		// The complete page retry reloads the scene named in GoToScene directly, without setting
		// the retry flag.
		case "BTN_RETRY_COMPLETE":
			if(!Instance.Israteactive && !Instance.isshareacrive){
				Application.LoadLevel("" + GameManager.Instance.GoToScene);
				Debug.Log("BTN_RESTART");
			}
			break;
			
		// Home loads GameUI without setting the retry flag.
		case "BTN_HOME_SYMBOL":
			if(!Instance.Israteactive && !Instance.isshareacrive){
				Application.LoadLevel("GameUI");
			}
			break;   	
	
		}
		
		
		}
}
