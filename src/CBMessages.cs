using UnityEngine;

/// <summary>
/// Scene component whose public method other scripts can call; its body is empty.
/// </summary>
public class CBMessages : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void showInterstitial()
	{
	}
}
