/*
 * Holds the title screen's play button handler, which plays the click sound and loads GameScene;
 * Start does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    #region BtnPlayOnClick
    
    public void BtnPlayOnClick()
    {

		Common.ClickSound ();

        SceneManager.LoadScene("GameScene");
    }

    #endregion
}
