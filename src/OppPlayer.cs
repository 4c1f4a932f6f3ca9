using UnityEngine;

public class OppPlayer : MonoBehaviour 
{
	public SpriteRenderer[] playerbodyRend;    //All the player paryt sprite renderers
	public SpriteRenderer[] playerHandRend;    //All the player hand Sprite renderers
	public SpriteRenderer playerHelmet;        //player helment sprite renderer
	public SpriteRenderer[] playerPantRend;    //player Pant sprite renderers
	public SpriteRenderer[] glovesRend;        //Player gloves sprite renderers
	public SpriteRenderer[] shoesRend;         //Player shoes sprite renderers
	public SpriteRenderer[] batsRend;          //Player bats sprite renderers
	public ColorAttribute colorAttrib;         //To get the color attribute  referance
	public SpriteRenderer[] skinsRend;         //To store all the skin sprite renderers
	private Vector3 oppsidePlayerPos;          //Getting the player initial positions
	public Vector3 initPos;                    //Storing the player initial position

	void Awake () 
	{
	}

	// Use this for initialization
	void Start () 
	{
		SetPlayerDressColor();                                   //initial setup for the player dress
		oppsidePlayerPos = transform.position;                   //Getting the current position of the player       
	}
	/// <summary>
	/// Sets the color of the player dress.
	/// </summary>
	void SetPlayerDressColor()
	{
		for (int i = 0; i < playerbodyRend.Length; i++)
		{
			// Every kit part is coloured from the player team index held by GameManager.
			playerbodyRend[i].color = colorAttrib.shirtColor[GameManager.instance.playerTeamIndex];     //set the shirt color
		}
		for (int i = 0; i < playerHandRend.Length; i++)
		{
			playerHandRend[i].color = colorAttrib.handColor[GameManager.instance.playerTeamIndex];    //set the hand color
		}
		for (int i = 0; i < playerPantRend.Length; i++)
		{
			playerPantRend[i].color = colorAttrib.PantColor[GameManager.instance.playerTeamIndex];    //set the pant color
		}
		playerHelmet.color = colorAttrib.shirtColor[GameManager.instance.playerTeamIndex];        //set the helment color
	}
	/// <summary>
	/// Sets the color of the skin.
	/// </summary>
	/// <param name="skinName">Skin name.</param>
	public void SetCurrentPlayerSkinColor(string skinName)
	{
		int index = 0;                               //store the player selected index 
		// "Pearl Light" maps to 0 and "Warm Light" to 1. Any other name uses index 2.
		if (skinName == "Pearl Light")
		{
			index = 0;
		} else if(skinName == "Warm Light") 
		{
			index = 1;
		}else
		{
			index = 2;
		}
		//change the skin color according to the player
		for (int i = 0; i < skinsRend.Length; i++)
		{
			skinsRend[i].color = colorAttrib.skinColor[index];                 //set the skin color according to the selection           
		}

	}

	public void SetOppsidePlayerPositions(bool isLeftBatsman)
	{
		if (isLeftBatsman)
		{
			// Mirrors x about zero. The base position is captured in Start, so a call before Start
			// mirrors the zero vector.
			transform.position = new Vector3(-oppsidePlayerPos.x,oppsidePlayerPos.y,oppsidePlayerPos.z);   //mirrored position for the left batsman

		}else
		{
			transform.position = oppsidePlayerPos;    //initial position for the right batsman
		}

	}
}
