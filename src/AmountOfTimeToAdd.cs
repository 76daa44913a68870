using UnityEngine;

/// <summary>
/// Sits on a time pickup; PlayerLapChecker adds TimeToAdd seconds to the level's time.
/// </summary>
public class AmountOfTimeToAdd : MonoBehaviour {

	public int TimeToAdd;
}
