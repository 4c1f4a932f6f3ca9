/*
 * Bobs a UI element above its starting anchored position, rising up to amplitude and back on each
 * half sine period at the set speed.
 */
using UnityEngine;

public class HandMovement : MonoBehaviour
{
    Vector2 startPos;
    public float speed;
    public float amplitude;

   
    RectTransform rectTrans;

    void Start()
    {
        rectTrans = GetComponent<RectTransform>();
        startPos = rectTrans.anchoredPosition;
    }

    void Update()
    {
        rectTrans.anchoredPosition = startPos + new Vector2(0, amplitude * Mathf.Abs(Mathf.Sin(Time.time * speed)));
    }
}
