/*
 * Merges the meshes of this object and its children into one mesh per material when the scene
 * starts. Visible renderers are grouped by each material slot, their own renderers are switched
 * off, and each group is combined through MeshCombineUtility with the generateTriangleStrips
 * setting. A single material goes onto this object itself, while several materials each get a new
 * child object.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour
{
    void Start()
    {
        // GetComponentsInChildren also returns this object's own MeshFilter.
        Component[] componentsInChildren = this.GetComponentsInChildren(typeof(MeshFilter));
        Matrix4x4 worldToLocalMatrix = this.transform.worldToLocalMatrix;
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            MeshFilter meshFilter = (MeshFilter)componentsInChildren[i];
            Renderer renderer = componentsInChildren[i].renderer;
            MeshCombineUtility.MeshInstance meshInstance = new MeshCombineUtility.MeshInstance();
            meshInstance.mesh = meshFilter.sharedMesh;
            // Disabled renderers and filters with no mesh are left as they are and are not hidden.
            if (renderer != null && renderer.enabled && meshInstance.mesh != null)
            {
                // Maps the child's vertices into this object's local space, so the combined mesh
                // lines up once it sits under this transform.
                meshInstance.transform = worldToLocalMatrix * meshFilter.transform.localToWorldMatrix;
                Material[] sharedMaterials = renderer.sharedMaterials;
                for (int j = 0; j < sharedMaterials.Length; j++)
                {
                    // A renderer with more materials than submeshes reuses the last submesh; two
                    // materials on a one-submesh mesh both take submesh 0.
                    meshInstance.subMeshIndex = System.Math.Min(j, meshInstance.mesh.subMeshCount - 1);
                    ArrayList arrayList = (ArrayList)hashtable[sharedMaterials[j]];
                    if (arrayList != null)
                    {
                        arrayList.Add(meshInstance);
                    }
                    else
                    {
                        arrayList = new ArrayList();
                        arrayList.Add(meshInstance);
                        hashtable.Add(sharedMaterials[j], arrayList);
                    }
                }
                renderer.enabled = false;
            }
        }
        foreach (DictionaryEntry dictionaryEntry in hashtable)
        {
            ArrayList arrayList2 = (ArrayList)dictionaryEntry.Value;
            MeshCombineUtility.MeshInstance[] combines = (MeshCombineUtility.MeshInstance[])arrayList2.ToArray(typeof(MeshCombineUtility.MeshInstance));
            // The group count does not change inside the loop, so either this branch runs once or
            // every group gets its own child.
            if (hashtable.Count == 1)
            {
                if (this.GetComponent(typeof(MeshFilter)) == null)
                {
                    this.gameObject.AddComponent(typeof(MeshFilter));
                }
                if (!this.GetComponent("MeshRenderer"))
                {
                    this.gameObject.AddComponent("MeshRenderer");
                }
                MeshFilter meshFilter2 = (MeshFilter)this.GetComponent(typeof(MeshFilter));
                meshFilter2.mesh = MeshCombineUtility.Combine(combines, this.generateTriangleStrips);
                this.renderer.material = (Material)dictionaryEntry.Key;
                this.renderer.enabled = true;
            }
            else
            {
                // The child is reset to an identity transform so the vertices, already in this
                // object's space, keep their place.
                GameObject gameObject = new GameObject("Combined mesh");
                gameObject.transform.parent = this.transform;
                gameObject.transform.localScale = Vector3.one;
                gameObject.transform.localRotation = Quaternion.identity;
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.AddComponent(typeof(MeshFilter));
                gameObject.AddComponent("MeshRenderer");
                gameObject.renderer.material = (Material)dictionaryEntry.Key;
                MeshFilter meshFilter3 = (MeshFilter)gameObject.GetComponent(typeof(MeshFilter));
                meshFilter3.mesh = MeshCombineUtility.Combine(combines, this.generateTriangleStrips);
            }
        }
    }

    public bool generateTriangleStrips = true;
}
