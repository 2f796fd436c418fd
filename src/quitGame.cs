/*
 * Shows a quit dialog whose close and continue buttons just hide it, while the quit button hands
 * the exit to the platform channel when the platform reports one and otherwise quits the
 * application.
 */
using UnityEngine;

public class quitGame : MonoBehaviour {

	public GameObject btnClose;
	public GameObject btnContunie;
	public GameObject btnQuitGame;

	void Start()
	{
		UIEventListener.Get(btnQuitGame).onClick = btnQuitGameClick;
		UIEventListener.Get(btnClose).onClick = btnCloseClick;
		UIEventListener.Get(btnContunie).onClick = btnContunieClick;
	}

	void btnCloseClick(GameObject btn)
	{
		gameObject.SetActive(false);
	}
	
	void btnContunieClick(GameObject btn)
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// A channel exit does not quit here; the app quits only later, when channelExitNotify receives
	/// true for both flags.
	/// </summary>
	void btnQuitGameClick(GameObject btn)
	{
        if (PlatformInterface.getInstance().isChannelExit())
        {
            PlatformInterface.getInstance().channelExit();
        }
        else
        {
		    Application.Quit();
        }
	}
}
