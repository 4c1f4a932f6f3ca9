/*
 * Scene component holding color tables indexed by team or skin index, read by the customization
 * and fielder scripts.
 */
using UnityEngine;
public class ColorAttribute : MonoBehaviour {

 public string[] skinNames=new string[]{"Pearl Light","Warm Light","Tan","Light Dark","Dark"};
   public Color[] shirtColor;
    public Color[] PantColor;
    public Color[] handColor;
    public Color[] skinColor;
    public Color[] uIColor;
    public int[] uiTeamColor=new int[]{1,2,1,0,2,0,2,3,0,1,0,3};
}
