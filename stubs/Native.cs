// Stand-in for the native side, which can't be had here: C++ containers and a mesher that builds no mesh.
using System.Runtime.InteropServices;
using Bentley_Str_ModelMeshGenerator_Native;
using std;

namespace std
{
    internal unsafe struct ai { internal void* Buffer; }
    internal unsafe struct bi { internal void* Buffer; }
}

namespace Bentley_Str_ModelMeshGenerator_Native
{
    internal struct IntersectionMesherWrapper
    {
        internal int PolygonCount;
        internal ModelMeshType MeshType;
        internal double MeshSize;
        internal double Tolerance;
    }
}

internal unsafe partial class Module1
{
    internal static void wd(ai* t)
    {
        NativeMemory.Free(t->Buffer);
        t->Buffer = null;
    }

    internal static void th(bi* t)
    {
        NativeMemory.Free(t->Buffer);
        t->Buffer = null;
    }

    internal static bool sm(IntersectionMesherWrapper* t, ModelMeshType meshType, double meshSize, double tolerance)
    {
        t->MeshType = meshType;
        t->MeshSize = meshSize;
        t->Tolerance = tolerance;
        return meshSize > 0 && tolerance >= 0;
    }

    internal static bool sn(IntersectionMesherWrapper* t, int polygonId)
    {
        return t->MeshSize > 0 && polygonId >= 0 && polygonId < t->PolygonCount;
    }
}
