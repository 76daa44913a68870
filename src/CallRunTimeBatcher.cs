using UnityEngine;

public class CallRunTimeBatcher : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Meshes are merged once, at scene start. The batcher's instance must already exist by
        // then.
        RuntimeMeshBatcherController.instance.CombineMeshes();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
