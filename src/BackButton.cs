/*
 * Loads the scene named in goToScene, replacing the current one, whenever Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class BackButton : MonoBehaviour {

	[Header ("Scene Name")]
	public string goToScene;

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			SceneManager.LoadSceneAsync (goToScene, LoadSceneMode.Single);
		}

	}
}
