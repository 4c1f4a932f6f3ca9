/*
 * Keeps one music object alive across scene loads. A throwaway object is parked in the persistent
 * scene so that scene's root objects can be read. If one named BGM is already there, it is
 * reactivated and this copy disables itself; otherwise this one persists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGM : MonoBehaviour {

    void Awake()
    {
        bool isBGMActive = false;
        GameObject tempObj = new GameObject();
        tempObj.name = "Temp";
        DontDestroyOnLoad(tempObj);
        GameObject[] root = tempObj.scene.GetRootGameObjects();
        for (int i = 0; i < root.Length; i++)
        {
            if (root[i].name.Equals("BGM"))
            {
                isBGMActive = true;
                root[i].SetActive(true);
                continue;
            }
            if (root[i].name.Equals("Temp"))
            {
               Destroy(root[i]);
                continue;
            }
        }
            if (!isBGMActive)
        {
            DontDestroyOnLoad(transform);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
