using UnityEngine;

/// <summary>
/// Button hook that passes this slot's player id to the edit panel.
/// </summary>
public class PlayerEditBut : MonoBehaviour {

	public int playerIndex;
	private PlayerNameEditUI playerNameEditUI;
	void Start () {
		playerNameEditUI = FindObjectOfType<PlayerNameEditUI> ();
	}
	/// <summary>
	/// Gets the index of the player.
	/// </summary>
	public void GetPlayerIndex(){
		playerNameEditUI.currentPlayerIndex = playerIndex;
		playerNameEditUI.ShowEditNameUI ();
	}
}
