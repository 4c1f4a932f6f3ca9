/*
 * Forces the attached camera to one fixed aspect ratio.
 */
using UnityEngine;

public class AspectManager : MonoBehaviour{

    void Awake(){
		gameObject.GetComponent<Camera>().aspect=1.7066667f;
	}

}
