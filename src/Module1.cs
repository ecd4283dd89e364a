/*
 * Reads and writes fields of native model and mesh objects through pointer arithmetic at fixed
 * byte offsets, and passes mesh generation calls to a wrapper pointer stored inside the generator
 * object. Each getter casts the object pointer to a byte, int or double pointer and dereferences
 * it at a set offset, so every offset depends on the native layout of that type. Destroy helpers
 * either do nothing or shift the pointer to an embedded closed-element part before passing it on.
 */
using System.Runtime.InteropServices;
using Bentley_Str_ModelMeshGenerator_Native;
using std;

internal unsafe partial class Module1
{
    internal static double GetModelNodeElevation(ModelNode* t)
    {
        // Elevation is the double at byte 12, and the normal components follow at bytes 20 and 28,
        // eight bytes apart.
        return *(double*)((byte*)t + 12);
    }

    internal static double GetModelNodeNormalX(ModelNode* t)
    {
        return *(double*)((byte*)t + 20);
    }

    internal static double GetModelNodeNormalY(ModelNode* t)
    {
        return *(double*)((byte*)t + 28);
    }

    internal static void DestroyModelElement(ModelElement* t)
    {
    }

    internal static int GetModelElementId(ModelElement* t)
    {
        // The negative offsets read before t, so t must point inside a larger object that holds
        // the id 16 bytes earlier and the type 12 bytes earlier.
        return *(int*)((byte*)t - 16);
    }

    internal static ModelElementType GetModelElementType(ModelElement* t)
    {
        return (ModelElementType)(*(int*)((byte*)t - 12));
    }

    /// <summary>
    /// The index is the int at byte 16 (int slot 4), which is the slot GetModelElementIndex reads.
    /// </summary>
    internal static void SetModelElementIndex(ModelElement* t, int index)
    {
        *((int*)t + 4) = index;
    }

    internal static int GetModelElementIndex(ModelElement* t)
    {
        return *((int*)t + 4);
    }

    internal static void DestroyModelNode(ModelNode* t)
    {
    }

    internal static void DestroyModelElementClosed(ModelElementClosed* t)
    {
        wd((ai*)((byte*)t - 20));
    }

    internal static void DestroyModelElementClosedFromBase(ModelElementClosed* t)
    {
        // Adding 24 here and subtracting 20 in DestroyModelElementClosed means wd receives byte 4
        // of the original pointer.
        DestroyModelElementClosed((ModelElementClosed*)((byte*)t + 24));
    }

    internal static void DestroyModelOpening(ModelOpening* t)
    {
        // Openings and embedded polygons both hold their closed part at byte 68, so wd receives
        // byte 68 - 20 = 48.
        DestroyModelElementClosed((ModelElementClosed*)((byte*)t + 68));
    }

    internal static void DestroyModelEmbeddedPolygon(ModelEmbeddedPolygon* t)
    {
        DestroyModelElementClosed((ModelElementClosed*)((byte*)t + 68));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GenerateMesh(ModelMeshGeneratorImpl* t, ModelMeshType meshType, double meshSize, double tolerance)
    {
        // The mesher wrapper pointer is stored whole at byte 8, the third int slot.
        return sm(*(IntersectionMesherWrapper**)((int*)t + 2), meshType, meshSize, tolerance);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool MeshPolygon(ModelMeshGeneratorImpl* t, int polygonId)
    {
        // This uses the same wrapper slot at byte 8 as GenerateMesh.
        return sn(*(IntersectionMesherWrapper**)((int*)t + 2), polygonId);
    }

    internal static void DestroyMeshNode(MeshNode* t)
    {
    }

    internal static int GetMeshNodeId(MeshNode* t)
    {
        return *((int*)t + 1);
    }

    /// <summary>
    /// X, Y and Z are double slots 1 to 3, at bytes 8, 16 and 24, after the id int at byte 4.
    /// </summary>
    internal static double GetMeshNodeX(MeshNode* t)
    {
        return *((double*)t + 1);
    }

    internal static double GetMeshNodeY(MeshNode* t)
    {
        return *((double*)t + 2);
    }

    internal static double GetMeshNodeZ(MeshNode* t)
    {
        return *((double*)t + 3);
    }

    internal static void DestroyMeshElement(MeshElement* t)
    {
        // This passes the address at byte 12, which lies between the shape at byte 8 and the
        // polygon id at byte 24.
        th((bi*)((int*)t + 3));
    }

    internal static int GetMeshElementId(MeshElement* t)
    {
        return *((int*)t + 1);
    }

    internal static MeshElementShape GetMeshElementShape(MeshElement* t)
    {
        return (MeshElementShape)(*((int*)t + 2));
    }

    internal static int GetMeshElementPolygonId(MeshElement* t)
    {
        return *((int*)t + 6);
    }
}
