/*
 * Builds a new material from the assigned shader on Awake, sets its two textures and _TransVal to
 * 1, then assigns it to this object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatInstance : MonoBehaviour
{
    public Shader shader;
    public Texture lockTexture;
    public Texture abstactTexture;

    void Awake()
    {
        Material mat = new Material(shader);
        mat.SetTexture("_MainTex", lockTexture);
        mat.SetTexture("_AlphaTex", abstactTexture);
        mat.SetFloat("_TransVal", 1f);
        GetComponent<Image>().material = mat;
    }
 
}
