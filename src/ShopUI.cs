/*
 * Shop screen. It hands the card pack manager the canvas to animate under, and returns to the
 * previous scene on back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopUI : MonoBehaviour {

	public GameObject ShopCanvas;//pack animation parent
	CardPackManager cardPackManager;
	/// <summary>
	/// Awake sets the parent before any Start runs.
	/// </summary>
	private void Awake () {
		cardPackManager = FindObjectOfType<CardPackManager> ();
		cardPackManager.parent = ShopCanvas;
	}
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			BackBut ();
		}
	}
	public void CardPackBut(int index){
		
	}

	public void BackBut()
	{
		SceneLoad.LoadMethod (TotalCashShop.totalCashPrev_SceneName,this);
	}
}
