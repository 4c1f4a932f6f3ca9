using UnityEngine;
using UnityEngine.SceneManagement;

public class MatchEntrance : MonoBehaviour
{
    public GameObject entranceSkip_But;           

    void Awake()
    {
        // The skip button always starts hidden when the entrance loads.
        entranceSkip_But.SetActive(false);   //hide the skip button object
    }
}
