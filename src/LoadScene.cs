/*
 * Acts as a splash delay: Start launches a coroutine that waits three seconds of scaled time, then
 * loads StartScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {

        StartCoroutine(NextScene(3.0f));
	}
	
    IEnumerator NextScene(float waitTime) {

        yield return new WaitForSeconds(waitTime);

        SceneManager.LoadScene("StartScene");
    }

}
