/*
 * Sets each listed CanvasScaler's width/height match from the screen aspect ratio, in both Awake
 * and Start. The value is also kept in a static field for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanScaler : MonoBehaviour
{
    public CanvasScaler[] canScalers;

    Vector2 aspectRange;
    public static float scalarVal;

    private void Awake()
    {
       aspectRange = new Vector2(1.707f, 2.055f);

        // Maps aspect 1.707 to 0 (match width) and 2.055 to 1 (match height), clamped between
        // them; 16:9 (1.778) gives about 0.20.
        scalarVal = Mathf.InverseLerp(aspectRange.x, aspectRange.y, (Screen.width * 1f / Screen.height));

        for (int i = 0; i < canScalers.Length; i++)
        {
            canScalers[i].matchWidthOrHeight = scalarVal;
        }
    }

    public void Start()
    {

        scalarVal = Mathf.InverseLerp(aspectRange.x, aspectRange.y, (Screen.width * 1f / Screen.height));
        for (int i = 0; i < canScalers.Length; i++)
        {
            canScalers[i].matchWidthOrHeight = scalarVal;
        }


    }
}
