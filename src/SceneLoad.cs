using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneLoad {
	/// <summary>
	/// A static class has no MonoBehaviour of its own, so the caller's component runs the
	/// coroutine, and the delay stops when that component is destroyed.
	/// </summary>
	public static void LoadMethod(string sceneName,MonoBehaviour instance){//The instance is used to start the coroutine. when the droid on click event is used to trigger a method in this class, the class is not instantiated and hence cannot start a coroutine inside this class file.
		instance.StartCoroutine(WaitTime(sceneName));

	}
	private static IEnumerator WaitTime(string sceneName){
		// The 0.3 second wait gives a button click time to show before the scene changes.
		yield return new WaitForSeconds (0.3f);
		SceneManager.LoadScene (sceneName);
	}
}
