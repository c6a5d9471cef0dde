/*
 * Keeps static lists of the MeshFilter and Terrain components on every enabled object that carries
 * this script, and turns them into NavMeshBuildSource entries for runtime NavMesh building.
 * OnEnable adds whichever of the two components the object has, OnDisable removes them, and
 * Collect clears a caller's list and refills it from both lists. The -200 execution order puts
 * these callbacks ahead of scripts left at the default order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
 
[DefaultExecutionOrder(-200)]//在unity执行默认的顺序之前执行
public class NavMeshSourceTag : MonoBehaviour
{
    //静态list
    public static List<MeshFilter> m_Meshes = new List<MeshFilter>();
    //静态list
    public static List<Terrain> m_Terrains = new List<Terrain>();
    //将组件添加到List
    void OnEnable()
    {

        //取mesh物体的mesh组件
        var m = GetComponent<MeshFilter>();
        //如果不为空
        if (m != null)
        {
            //将mesh组件添加到列表里
            m_Meshes.Add(m);
        }
        //不为空
        var t = GetComponent<Terrain>();
        // An object may carry both a MeshFilter and a Terrain; each one goes into its own list
        // independently.
        if (t != null)
        {
            //添加到列表里
            m_Terrains.Add(t);
        }
    }
    //去掉
    void OnDisable()
    {

        //看下该物体是否有meshFilter表
        var m = GetComponent<MeshFilter>();
        //如果有
        if (m != null)
        {
            //从mash表里移除掉
            m_Meshes.Remove(m);
        }
        //地图表
        var t = GetComponent<Terrain>();
        //如果terrain不为空
        if (t != null)
        {
            //从terrain表里去掉
            m_Terrains.Remove(t);
        }

    }

    //收集navMeshSource需要要用到的信息 源 来源
    public static void Collect(ref List<NavMeshBuildSource> sources)
    {
        //清除所有源数据
        sources.Clear();

        //遍历列表里所有MeshFilter组件
        for (var i = 0; i < m_Meshes.Count; ++i)
        {
            //取出列表里的方块物体
            var filter = m_Meshes[i];
            // A listed component that has been destroyed compares equal to null under Unity's
            // overloaded ==, so it is skipped instead of being turned into a source.
            if (filter == null)
                continue;

            //取出方块物体的mesh
            var mesh = filter.sharedMesh;
            // A MeshFilter with no mesh assigned has no geometry to give, so it adds no source.
            if (mesh == null)
                continue;

            //定义一个NavMesh信息元祖
            var s = new NavMeshBuildSource();
            //形状就是网格
            s.shape = NavMeshBuildSourceShape.Mesh;//.Mesh 网格
            //方块的网格
            s.sourceObject = mesh;
            //方块的变换 localToWorldMatrix 局部到世界矩阵
            s.transform = filter.transform.localToWorldMatrix;
            //方块所在的区域
            s.area = 0;
            //信息添加到列表里
            sources.Add(s);
        }
        //收集地形
        for (var i = 0; i < m_Terrains.Count; ++i)
        {
            //取出地形的信息
            var terrain = m_Terrains[i];
            //如果为空
            if (terrain == null)
                continue;

            //将地形信息保存
            var s = new NavMeshBuildSource();
            //地形的形状
            s.shape = NavMeshBuildSourceShape.Terrain;//.Terrain 地形
            //获取地形的信息
            s.sourceObject = terrain.terrainData;
            //地形的变换
            s.transform = Matrix4x4.TRS(terrain.transform.position, Quaternion.identity, Vector3.one);
            //区域
            s.area = 0;
            //添加地形信息
            sources.Add(s);
        }
    }
}
