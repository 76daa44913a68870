/*
 * Collects the children of a parent object as an ordered waypoint list, then on entering a
 * "WrongwayTrig" trigger reads the waypoint index from that trigger's name. It takes the direction
 * from that waypoint to the next and shows or hides a warning object depending on whether this
 * object's forward points against it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckingWrongWay : MonoBehaviour {

	public GameObject[] WrongWayWayPoints;
	public GameObject WayPointsParent;
	public Vector3 trackdir;
	public GameObject CurrentWaypoint;
	public GameObject NextWaypoint;
	public int CurrentWayPointTrig;
	public GameObject WrongWayObj;
	public string TempString;
	public string TempString1;
                  
	void Start () {
		int ChildCount =WayPointsParent.transform.childCount;
		WrongWayWayPoints = new GameObject[ChildCount];
		for(int x=0; x<ChildCount; x++)
		{
			WrongWayWayPoints[x] = WayPointsParent.transform.GetChild(x).gameObject; 
		}
		CurrentWayPointTrig = 0;
		CurrentWaypoint = WrongWayWayPoints [CurrentWayPointTrig];
		// Needs at least two child waypoints, or this index is out of range.
		NextWaypoint = WrongWayWayPoints[CurrentWayPointTrig+1];
		trackdir = NextWaypoint.gameObject.transform.position - CurrentWaypoint.gameObject.transform.position;
		WrongWayObj.gameObject.SetActive (false);
	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "WrongwayTrig") {
			// The trigger's name must be a plain integer, or int.Parse throws.
			CurrentWayPointTrig = int.Parse(collision.gameObject.transform.name);
			// An index equal to the list length wraps back to the first segment.
			if(CurrentWayPointTrig == WrongWayWayPoints.Length)
			{
				Debug.Log("MaxWaypoint");
                CurrentWayPointTrig = 0;
				CurrentWaypoint = WrongWayWayPoints[CurrentWayPointTrig];
				NextWaypoint = WrongWayWayPoints[CurrentWayPointTrig+1];
			}
			// For the last index or beyond, the previous waypoint pair is kept.
			if(CurrentWayPointTrig < WrongWayWayPoints.Length-1)
			{
				CurrentWaypoint = WrongWayWayPoints[CurrentWayPointTrig];
				NextWaypoint = WrongWayWayPoints[CurrentWayPointTrig+1];
			}
			trackdir = NextWaypoint.gameObject.transform.position - CurrentWaypoint.gameObject.transform.position;
			// A negative dot product means forward is more than 90 degrees off the track, e.g.
			// forward (0,0,1) against trackdir (0,0,-5) gives -5.
			if(Vector3.Dot(this.gameObject.transform.forward, trackdir) < 0)
			{
				Debug.Log("WrongWay");
				WrongWayObj.gameObject.SetActive (true);
			}
			else
			{
				Debug.Log("CorrectWay");
				WrongWayObj.gameObject.SetActive (false);
			}
		}
	}	
					
	void Update () {

		if (CurrentWayPointTrig >= WrongWayWayPoints.Length) {
			Debug.Log("aaaa");
		}
	}
}
