using UnityEngine;

/// <summary>
/// A car's place in the race: its lap and the last race waypoint it reached. The waypoints are the
/// "WrongwayTrig" triggers that RenAmeWaypoints names "1" to "N", "1" at the start line.
/// </summary>
public class Car : MonoBehaviour {

	// PlayerLapChecker writes the player's lap; other cars count theirs at waypoint "1".
	public int currentLap;
	public int currentWaypoint;

	void OnTriggerEnter (Collider Coll) {
		if (Coll.gameObject.tag == "WrongwayTrig") {
			currentWaypoint = int.Parse (Coll.gameObject.transform.name);
			if (currentWaypoint == 1 && !gameObject.GetComponent<PlayerLapChecker> ()) {
				currentLap += 1;
			}
		}
	}

	/// <summary>
	/// 1 plus the number of cars ahead: more laps, or the same lap and a later waypoint. On a tie the
	/// car earlier in allCars is ahead, so the ranks run 1 to allCars.Length with no repeat.
	/// </summary>
	public int GetCarPosition (Car[] allCars) {
		int Position = 1;
		bool IsEarlier = true;
		foreach (Car Other in allCars) {
			if (Other == this) {
				IsEarlier = false;
				continue;
			}
			if (Other.currentLap > currentLap || (Other.currentLap == currentLap
				&& (Other.currentWaypoint > currentWaypoint || (Other.currentWaypoint == currentWaypoint && IsEarlier)))) {
				Position += 1;
			}
		}
		return Position;
	}
}
