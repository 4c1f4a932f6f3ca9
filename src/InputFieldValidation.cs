/*
 * Strips every space from the InputField on the same GameObject whenever RemoveSpace is called,
 * for example from a UI event.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldValidation : MonoBehaviour
{
    private InputField myInputField;
    void Awake()
    {
        myInputField = GetComponent<InputField>();        
    }    

    //Remove white space
    public void RemoveSpace()
    {        
        myInputField.text = myInputField.text.Replace(" ", string.Empty); 
    }  
}
