/*
 * Runs a screen that scrolls through ten upgrade slots and lets the player buy, pick or leave.
 * countUpgrade holds the selected slot and is shared by Update, RequestToEnableObject and the
 * click handling. Start rebuilds each slot's bought state from GameManager.UPGRADES, moves the
 * camera and slides the UI in. Each button calls OnClick with its name, and after a 0.35 s delay
 * OnClickComplete acts on that name: it scrolls, loads the "Loading" scene with a chosen slot,
 * buys an upgrade at a fixed price, returns to the main menu or opens a store or offer popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UpgradeHandler : MonoBehaviour {

	
	/// <summary>
	/// Cached instance; the getter looks up the scene with FindObjectOfType only while this is
	/// null, and the setter can replace it.
	/// </summary>
	private static UpgradeHandler _instance = null;

	public static UpgradeHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				// The "as" cast gives null when no UpgradeHandler is in the scene, so Instance can
				// return null.
				_instance = FindObjectOfType(typeof(UpgradeHandler))as UpgradeHandler;
			}
			return _instance;
		}
		set 
		{
			_instance =value;
		}
	} 

	public UpgradeTex[] _UpgradeTex;
	/// <summary>
	/// Index of the slot on show; the arrow cases only step it while it is inside 0..9.
	/// </summary>
	public int countUpgrade ;

	public Button BTN_LEFT;
	public Button BTN_RIGHT;

	/// <summary>
	/// BTN_NEXT, BTN_BUY_UPGRADE, TEX_PRICE_BG and TEXT_PRICE are parallel arrays indexed by slot.
	/// </summary>
	public Button[] BTN_NEXT;
	public Button[] BTN_BUY_UPGRADE;

	public Image[] TEX_PRICE_BG;
	public Text[] TEXT_PRICE;

	/// <summary>
	/// Indexed by countUpgrade; the arrow cases tween JetSkies to this x plus or minus 20.
	/// </summary>
	public int[] JetSkiPos;

	public Text TEXT_COINS;

	public GameObject JetSkies;

	public Camera mainCamera;


	/// <summary>
	/// Shows each entry whose ID equals _currentID and hides the rest, so nothing shows when no ID
	/// matches.
	/// </summary>
	public void RequestToEnableObject(int _currentID){
		foreach (UpgradeTex upgradeTex in this._UpgradeTex) {
			if(upgradeTex.ID == _currentID){
				upgradeTex._object.SetActive (true);
			}else{
				upgradeTex._object.SetActive (false);
			}
		}
	}

	public Image TEX_COUNT;
	public Button BTN_BACK;
	public Button BTN_STORE;
	public Button BTN_UNLOCK_ALLJETSKI;
	public Button BTN_FREE_COINS;
	public Button BTN_OFFERS;

	/// <summary>
	/// Counted only by the BTN_BUY_UPGRADE_01 and BTN_BUY_UPGRADE_04 cases.
	/// </summary>
	public int SecondUpgrade = 0;
	public int FifthUpgrade = 0;
	int offerNo;

	// Use this for initialization
	void Start () 
	{		
		scaleIn();
		// Rises on each Start; the remainder check is true on counts 2, 5, 8 and so on.
		GameManager.Instance.countUnlockAllJetSki++;
		if( GameManager.Instance.countUnlockAllJetSki % 3 == 2)
		{
			Debug.Log("Show Me");
		}
		SetToiTweenEffect ();

		// Starts at 1 and shifts the index down by one, so if UPGRADES[3] is "1" then slot 2 shows
		// its select button in place of its price; entry 0 is skipped.
		for(int index = 1; index < GameManager.Instance.UPGRADES.Count; index++)
		{
			if(GameManager.Instance.UPGRADES[index].Equals("1")){
					SetToBuyUpgrade(index-1);
			}	
		}
		// Fixed camera pose for this screen; the BTN_BACK case puts back the main menu pose.
		mainCamera.gameObject.transform.position= new Vector3(-1001.5f , -7.2f , - 5.5f);
		mainCamera.gameObject.transform.eulerAngles= new Vector3(5, 0 , 0);
		BTN_LEFT.gameObject.SetActive(false);
		RequestToEnableObject(countUpgrade);

		// Reloads coins from PlayerPrefs, and Update then shows this value every frame.
		GameManager.Instance.TotalCoins = PlayerPrefs.GetInt("TotalCoins");
	}

	/// <summary>
	/// scaleIn and scaleOut each Invoke the other after 0.4 s, and nothing in this class stops the
	/// loop, so the unlock button keeps pulsing between 0.8 and 1 scale.
	/// </summary>
	void  scaleIn() {
		Invoke("scaleOut",0.4f);
		
		iTween.ScaleTo(BTN_UNLOCK_ALLJETSKI.gameObject,iTween.Hash("x",0.8f,"y",0.8f, "time", 0.8f, "delay", 1.5f));
	} 
	void scaleOut() {
		Invoke("scaleIn",0.4f);
		iTween.ScaleTo(BTN_UNLOCK_ALLJETSKI.gameObject,iTween.Hash("x",1f,"y",1f, "time", 0.8f, "delay", 1.5f));
	}

	public void OnClick(string _click)
	{
		StartCoroutine(ieOnClick(_click));
	}

	/// <summary>
	/// Each click starts its own coroutine, so fast clicks each run after their own 0.35 s delay.
	/// </summary>
	IEnumerator ieOnClick(string _click)
	{
		yield return new WaitForSeconds(0.35f);
		OnClickComplete(_click);
	}
	// Update is called once per frame
	void Update () {
		TEXT_COINS.gameObject.GetComponent<Text>().text = "" + GameManager.Instance.TotalCoins;
		// Sets the arrows at the ends every frame: at 9 or above only left shows, at 0 or below
		// only right shows.
		if(countUpgrade  >= 9)
		{
			BTN_RIGHT.gameObject.SetActive(false);
			BTN_LEFT.gameObject.SetActive(true);
		}
		if(countUpgrade <= 0)
		{
			BTN_LEFT.gameObject.SetActive(false);
			BTN_RIGHT.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// upgradeVal must be a valid index into all four parallel arrays.
	/// </summary>
	public void SetToBuyUpgrade(int upgradeVal)
	{
		BTN_NEXT[upgradeVal].gameObject.SetActive(true);
		TEX_PRICE_BG[upgradeVal].gameObject.SetActive(false);
		BTN_BUY_UPGRADE[upgradeVal].gameObject.SetActive(false);
		TEXT_PRICE[upgradeVal].gameObject.SetActive(false);
	}

	/// <summary>
	/// Slides the UI into place with delays staggered from 0 to 0.8 s.
	/// </summary>
	private void SetToiTweenEffect(){
		iTween.MoveTo (BTN_FREE_COINS.gameObject,iTween.Hash("x",-540,"time",0.5,"delay",0.0, "volume", 1.0));
		iTween.MoveTo (BTN_OFFERS.gameObject,iTween.Hash("x",-540,"time",0.5,"delay",0.0, "volume", 1.0));
		iTween.MoveTo (BTN_BACK.gameObject,iTween.Hash("y",-35,"time",0.5,"delay",0.5, "volume", 1.0));
		iTween.MoveTo (TEX_COUNT.gameObject,iTween.Hash("y",-35,"time",0.5,"delay",0.7, "volume", 1.0));
		iTween.MoveTo (TEXT_COINS.gameObject,iTween.Hash("y",-37,"time",0.5,"delay",0.7, "volume", 1.0));
		iTween.MoveTo (BTN_STORE.gameObject,iTween.Hash("y",-34,"time",0.5,"delay",0.8, "volume", 1.0));
	}


	// Function To Handle On Click---
	private void OnClickComplete(string _click)
	{
		switch (_click)
		{

		case "BTN_UNLOCK_ALLJETSKI":
			Debug.Log("BTN_UNLOCK_ALLJETSKI");
			// Starts a Google Play purchase for the tenth entry of allSkus.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[9]);	
		break;
		case "BTN_RIGHT":
			Debug.Log("countUpgrade"+countUpgrade);
			BTN_LEFT.gameObject.SetActive(true);
			if(countUpgrade < 9){
				SoundHandler.Instance.playSound(9);
				// The target is taken from the slot before the increment; from 8 this steps to 9,
				// and Update then hides the right arrow.
				iTween.MoveTo(JetSkies.gameObject, iTween.Hash ("x", JetSkiPos[countUpgrade] - 20f, "time", 0.5, "delay", 0.0, "volume", 1.0));	
				countUpgrade++;
				RequestToEnableObject(countUpgrade);

				BTN_RIGHT.gameObject.SetActive(true);
				BTN_LEFT.gameObject.SetActive(true);
			}
			break;
		case "BTN_LEFT":
			if(countUpgrade > 0){
				SoundHandler.Instance.playSound(9);
				// Mirrors BTN_RIGHT: it reads the position before the decrement, and at 0 the case
				// does nothing.
				iTween.MoveTo(JetSkies.gameObject, iTween.Hash ("x", JetSkiPos[countUpgrade] + 20f, "time", 0.5, "delay", 0.0, "volume", 1.0));
				countUpgrade--;
				RequestToEnableObject(countUpgrade);

				BTN_LEFT.gameObject.SetActive(true);
				BTN_RIGHT.gameObject.SetActive(true);
			}
			break;
				
		// The BTN_NEXT cases differ only in the JetSkyNumber they set, 0 to 9, before the scene
		// load and the state change.
		case "BTN_NEXT":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 0;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_01":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 1;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_02":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 2;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_03":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 3;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_04":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 4;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_05":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 5;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_06":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 6;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_07":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 7;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_08":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 8;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
			break;
		case "BTN_NEXT_09":
			SoundHandler.Instance.playSound(4);
			GameManager.Instance.JetSkyNumber = 9;
			Application.LoadLevel("Loading");
			GameStates.SetCurrentStateTO(GAME_STATE.LOADING_PAGE);
		
		break;
		// Slot 0 only plays a sound and logs; it does not call ItemPurchased.
		case "BTN_BUY_UPGRADE":
			SoundHandler.Instance.playSound(6);
			Debug.Log("BTN_BUY_UPGRADE");
		break;

		case "BTN_BUY_UPGRADE_01":
			SoundHandler.Instance.playSound(6);
			// ItemPurchased gets the slot and a fixed price, which rises from 5000 for slot 1 to
			// 500000 for slot 9.
			GameManager.Instance.ItemPurchased(1, 5000);
			Debug.Log("Second");
			SecondUpgrade++;
		break;
		case "BTN_BUY_UPGRADE_02":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(2, 10000);
		break;
		case "BTN_BUY_UPGRADE_03":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(3, 20000);
		break;
		case "BTN_BUY_UPGRADE_04":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(4, 30000);
			FifthUpgrade++;
		break;

		case "BTN_BUY_UPGRADE_05":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(5, 50000);
		break;
		case "BTN_BUY_UPGRADE_06":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(6, 75000);
		break;
		case "BTN_BUY_UPGRADE_07":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(7, 150000);
		break;
		case "BTN_BUY_UPGRADE_08":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(8, 300000);
		break;
		case "BTN_BUY_UPGRADE_09":
			SoundHandler.Instance.playSound(6);
			GameManager.Instance.ItemPurchased(9, 500000);
		break;
		// Restores the main menu camera pose, shows UI object 0 and replays the menu tweens.
		case "BTN_BACK":
			SoundHandler.Instance.playSound(4);
			GameStates.SetCurrentStateTO(GAME_STATE.MAIN_MENU);
			mainCamera.gameObject.transform.position = new Vector3(-231,-5,26);
			mainCamera.gameObject.transform.eulerAngles= new Vector3(0,130,0);
			
			UIHandler.Instance.RequestToEnableObject(0);
			MenuPageHandler.Instance.SetToiTweenEffect();
			Debug.Log("BTN_BACK");
			
			// The Google+ button is asked for only when AdsManager.Instance exists.
			if(AdsManager.Instance) {
				AdsManager.Instance.RequestToGPlusButton(GPLUS_STATE.SHOW);
			}
			break;
		case "BTN_STORE":
			SoundHandler.Instance.playSound(4);
			// Opens the store by showing the first UIHandler sub-object.
			UIHandler.Instance._UISubObject[0]._object.SetActive(true);
			Debug.Log("BTN_STORE");
		break;
		case "BTN_FREE_COINS":
			Debug.Log("BTN_FREE_COINS");
			OfferHandler.Instance.ShowOfferPopup(3);
		break;
		case "BTN_OFFERS":
			// The integer Random.Range leaves out its upper bound, so this picks popup 0, 1 or 2,
			// and popup 3 comes only from BTN_FREE_COINS.
			offerNo = Random.Range(0,3);
			Debug.Log("BTN_OFFERS");
			OfferHandler.Instance.ShowOfferPopup(offerNo);
		break;
		}
	}
}
