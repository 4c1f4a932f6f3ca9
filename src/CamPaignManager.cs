/*
 * Holds campaign state that other scenes read through static fields: the chosen campaign number
 * and whether a match is starting. On Awake it picks the path of the squad list file and loads the
 * campaign objectives from resources.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class CamPaignManager : MonoBehaviour
{
    public static int camPaignNO;
    public string campaignXmlPath;

    public CampaignObjListData campObjListData;

    public static bool isMatchStart;

    private void Awake()
    {
        // In the Windows editor the squad list file sits in the project's data folder; elsewhere
        // it goes under the persistent data path.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            campaignXmlPath = Path.Combine(Application.dataPath, "CamPaign_SquadList.xml");
        }
        else
        {
            campaignXmlPath = Path.Combine(Application.persistentDataPath, "CamPaign_SquadList.xml");
        }

        if (campObjListData == null)
        {
            campObjListData = new CampaignObjListData();
            campObjListData = campObjListData.Load();
        }
    }
}
