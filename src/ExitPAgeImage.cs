/*
 * A behaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class ExitPAgeImage : MonoBehaviour {

	
	void Start () {
	
	}
	void Update () {
	
	}
}
