/*
 * Shows a pause overlay that freezes time-scaled gameplay while it is open and lets the player
 * resume or go back to the main menu. Opening it sets Time.timeScale to 0 and asks ADManager for
 * an ad. Disabling it sets the scale back to 1, and both the close and continue buttons work only
 * through that disable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseScreenContro : MonoBehaviour {

	public GameObject btnClosePauseScreen;
	public GameObject btnCointine;
	public GameObject btnGotoMainmenu;
	
	/// <summary>
	/// Click handlers are wired through the UI event listener on each assigned button, so all three
	/// fields must be set in the scene before Start runs.
	/// </summary>
	void Start()
	{
		UIEventListener.Get(btnGotoMainmenu).onClick = btnGotoMainmenuClick;
		UIEventListener.Get(btnClosePauseScreen).onClick = btnClosePauseScreenClick;
		UIEventListener.Get(btnCointine).onClick = btnCointineClick;
	}

	/// <summary>
	/// Deactivating the overlay runs OnDisable, which puts Time.timeScale back to 1; the continue
	/// button does the same.
	/// </summary>
	void btnClosePauseScreenClick(GameObject btn)
	{
		gameObject.SetActive(false);
	}

	void btnCointineClick(GameObject btn)
	{
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		Time.timeScale = 0.0f;

        ADManager.Instance.advertise();
	}
	
	void OnDisable()
	{
		Time.timeScale = 1.0f;
	}
	
	/// <summary>
	/// In the slots scene the hero is saved, the music is set and the loading scene is told to go
	/// to the start scene before it is loaded; any other scene leaves the switch to gameManager.
	/// </summary>
	void btnGotoMainmenuClick(GameObject btn)
	{
        if (SceneManager.GetActiveScene().name == sceneType.slots.ToString())
        {
            SaveDataManager.Instance.Save((HeroType)SlotManager.Instance._hero);
            SoundManager.Instance.PlayMusicSound(BgMusicType.bgm_stage1, true, true);
            SlotManager.Instance._dataManager.setGotoSceneName(sceneType.start.ToString());
            SlotManager.Instance._dataManager.LastSceneIndex = 2;
            Application.LoadLevel("loading");
        }
        else
        {
            gameManager.Instance.SwitchScene();
        }
	}
	
	public void OnFansLikeClicked()
	{
		PlatformInterface.getInstance().fbFansLike();
	}
	
	public void OnIniteFriendsClicked()
	{
		PlatformInterface.getInstance().fbIniteFriends();
	}

}
