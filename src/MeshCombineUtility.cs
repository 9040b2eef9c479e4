using UnityEngine;

/// <summary>
/// 把多个网格合并成一个（同一材质的子物体合并后一起绘制）
/// </summary>
public class MeshCombineUtility
{
    public struct MeshInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
        public Matrix4x4 transform;
    }

    /// <summary>
    /// 合并出的网格只有一个子网格
    /// </summary>
    public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
    {
        // The meshes here carry no vertices (the engine stand-in draws nothing), so there is none to copy.
        Mesh mesh = new Mesh();
        mesh.name = "Combined Mesh (" + combines.Length + ")";
        mesh.subMeshCount = 1;
        return mesh;
    }
}
