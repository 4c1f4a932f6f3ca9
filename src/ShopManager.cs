using UnityEngine;

/// <summary>
/// This class has no behaviour yet; it only gives something for the scene to hold.
/// </summary>
public class ShopManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}

}
