// Stand-in for the mesh batching kit (RuntimeMeshBatcherController): there are no meshes to merge;
// CombineMeshes logs that it was asked.
using UnityEngine;

public class RuntimeMeshBatcherController : MonoBehaviour
{
    public static RuntimeMeshBatcherController instance;

    void Awake()
    {
        instance = this;
    }

    public void CombineMeshes()
    {
        Debug.Log("RuntimeMeshBatcherController.CombineMeshes");
    }
}
