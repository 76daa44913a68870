/*
 * Turns on the snow object, the rain object or both once at start, following the two inspector
 * flags.
 */
using UnityEngine;

public class EnableParticles : MonoBehaviour {

	public bool IsSnowMode;
    public bool IsRainyMode;
	public GameObject SnowObj;
    public GameObject RainObj;

	void Start () {
		if(IsSnowMode)
        {
			SnowObj.gameObject.SetActive (true);
		}
        if (IsRainyMode)
        {
            RainObj.gameObject.SetActive(true);
        }
	}
	void Update () 
	{

	}
}
