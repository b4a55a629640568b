/*
 * Start launches a coroutine that waits 2.5 seconds, then loads GameScene, which reads the stored
 * level again and rebuilds the board.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ResetScene : MonoBehaviour {

	// Use this for initialization
	void Start () {

        StartCoroutine(NextScene(2.50F));
	}

    IEnumerator NextScene(float waitTime) {

        yield return new WaitForSeconds(waitTime);

        SceneManager.LoadScene("GameScene");
    }
	
}
