using UnityEngine;
using UnityEngine.UI;

public class CreditsUI : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Escape also matches the Android back button, so back leaves the credits.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackBut();
        }
    }

    public void BackBut()
    {
        // Returns to the main menu through the shared scene loader.
        SceneLoad.LoadMethod("MainMenu", this);
    }
    public void  FollowUsBut()
    {
        Application.OpenURL("https://www.facebook.com/examplecricketstudio/");
    }
}
