/*
 * Renames the children of RenamedObjectsParent as numbered waypoints. Without IsChangeOrder they
 * are named 1 to N in child order. With it, the list is rotated by StartingValue, reversed and
 * then numbered.
 */
using UnityEngine;

public class RenAmeWaypoints : MonoBehaviour {

    public GameObject[] RenamedObjects;
    public GameObject[] RenamedObjects1;
    public GameObject[] FinalArray;
    public GameObject RenamedObjectsParent;
    public int StartingValue;
    public bool IsChangeOrder;
    void Start ()
    {
        int Length = RenamedObjectsParent.transform.childCount;
        RenamedObjects = new GameObject[Length];

        for (int i = 0; i < Length; i++)
        {
            RenamedObjects[i] = RenamedObjectsParent.transform.GetChild(i).gameObject;
            if (!IsChangeOrder)
            {
                RenamedObjects[i].name = (i + 1).ToString();
            }
        }
        if (IsChangeOrder)
        {
            RenamedObjects1 = new GameObject[Length];
            for (int j = 0; j < Length; j++)
            {
                // The rotation wraps past the end, and the indexes stay in range only for a
                // StartingValue from 0 to the child count.
                if (j + StartingValue < RenamedObjects.Length)
                {
                    RenamedObjects1[j] = RenamedObjects[j + StartingValue];
                }
                else
                {
                    RenamedObjects1[j] = RenamedObjects[j + StartingValue - Length];
                }
            }

            FinalArray = new GameObject[Length];
            for (int z = 0; z < Length; z++)
            {
                // With 5 children and StartingValue 2, the rotation is c2, c3, c4, c0, c1, so
                // after reversing c1 is named 1, c0 is 2, c4 is 3, c3 is 4 and c2 is 5.
                FinalArray[z] = RenamedObjects1[Length - z - 1];
                FinalArray[z].name = (z + 1).ToString();
            }
        }


    }

   
    void Update()
    {
      
    }
}
