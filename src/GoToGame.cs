/*
 * Loads the scene at build index 1 after Time seconds, 0.5 by default.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToGame : MonoBehaviour {

    public float Time = 0.5f;
	// Use this for initialization
	void Start () {

        Invoke("Go", Time);
	}
    void Go()
    {
        SceneManager.LoadScene(1);
    }
	
	
}
