// Stand-in for the scene-loader asset that Splash uses: loads the scene at once, with no loading screen.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
	public void LoadLevel (string level)
	{
		SceneManager.LoadScene(level);
	}
}
