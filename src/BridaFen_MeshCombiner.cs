/*
 * Unity component that keeps a list of GameObjects to combine and exposes public commands; the
 * parameterless CombineSkinnedMeshes forwards to the path overload with an empty path.
 */
using UnityEngine;

public class BridaFen_MeshCombiner : MonoBehaviour
{
    [Tooltip("Which meshes to combine.")]
    public GameObject[] SubObjectList;

    public void CombineMeshes()
    {
    }

    public void CombineSkinnedMeshes(string filePath)
    {

    }

    public void CombineSkinnedMeshes()
    {
        this.CombineSkinnedMeshes(string.Empty);
    }

    public void AddMeshesToCombineList()
    {
    }

    public void SelectCombineListMeshes()
    {
    }
}
