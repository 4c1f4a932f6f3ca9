/*
 * Returns from the help screen to the main menu scene through the back button or the Escape key.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class HelpUI : MonoBehaviour
{


    void Start()
    {

    }

    public void BackBut()
    {
        SceneLoad.LoadMethod("MainMenu", this);
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackBut();
        }
    }
  
}
