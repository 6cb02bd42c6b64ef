using UnityEngine;
using UnityEngine.SceneManagement;

namespace brilarix
{
	/// <summary>
	/// Loads "Scene" + SceneNumber, which the caller sets before loading this scene.
	/// </summary>
	public class LoadingScene : MonoBehaviour
	{
		public static int SceneNumber;

		void Start ()
		{
			SceneManager.LoadSceneAsync ("Scene" + SceneNumber, LoadSceneMode.Single);
		}
	}
}
