// Stand-in for the car physics kit (RCC_Settings, RCC_CarControllerV3): no physics. The host drives
// the car; the controller keeps whether it may be driven and counts drift points.
using UnityEngine;

public class RCC_Settings : Object
{
    static RCC_Settings instance;
    public static RCC_Settings Instance { get { if (instance == null) instance = new RCC_Settings(); return instance; } }

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>The car tagged "Player".</summary>
    public static RCC_CarControllerV3 Inst;
    public bool canControl = true;
    /// <summary>Set by whoever drives the car.</summary>
    public bool TempIsDrifting;
    public float TempDriftingPoints;
    public float PresentDriftingpoints;

    void Awake()
    {
        if (gameObject.tag == "Player") Inst = this;
    }

    void Update()
    {
        if (TempIsDrifting && canControl)
        {
            TempDriftingPoints += 100f * Time.deltaTime;
        }
        else if (TempDriftingPoints > 0)
        {
            PresentDriftingpoints += TempDriftingPoints;
            TempDriftingPoints = 0;
        }
    }
}
