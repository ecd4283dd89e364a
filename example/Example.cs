/*
 * Each section fills a stack block with known values at fixed positions, casts it to an opaque
 * pointer type and prints what Module1 reads back, or whether a destroy call nulled the buffer
 * slot.
 */
#:project ../src/ModelMeshGenerator.csproj
#:property AllowUnsafeBlocks=true
// Lays out each object at the offsets Module1 reads, then calls each function.
using System.Runtime.InteropServices;
using Bentley_Str_ModelMeshGenerator_Native;

unsafe
{
    byte* node = stackalloc byte[36];
    *(double*)(node + 12) = 4.5;
    *(double*)(node + 20) = 0.6;
    var n = (ModelNode*)node;
    Console.WriteLine($"node: {Module1.GetModelNodeElevation(n)} {Module1.GetModelNodeNormalX(n)} {Module1.GetModelNodeNormalY(n)}");

    int* holder = stackalloc int[] { 7, 2, 0, 0, 0, 0, 0, 0, 0 };
    // The element pointer is 16 bytes into the block, so id 7 and type 2 lie before it and the
    // index write lands in int 8.
    var e = (ModelElement*)(holder + 4);
    Module1.SetModelElementIndex(e, 9);
    Console.WriteLine($"element: {Module1.GetModelElementId(e)} {Module1.GetModelElementType(e)} {Module1.GetModelElementIndex(e)}");

    void** opening = stackalloc void*[9];
    opening[6] = NativeMemory.Alloc(8);
    Module1.DestroyModelOpening((ModelOpening*)opening);
    Console.WriteLine($"opening released: {opening[6] == null}");

    var mesher = new IntersectionMesherWrapper { PolygonCount = 2 };
    // Slot 1 points at the mesher; GenerateMesh succeeds because 0.5 > 0 and 0.01 >= 0, and
    // MeshPolygon(1) then passes because a size is now stored and 1 < PolygonCount 2.
    void** generator = stackalloc void*[] { null, &mesher };
    var g = (ModelMeshGeneratorImpl*)generator;
    Console.WriteLine($"GenerateMesh: {Module1.GenerateMesh(g, (ModelMeshType)1, 0.5, 0.01)}, MeshPolygon(1): {Module1.MeshPolygon(g, 1)}");

    double* meshNode = stackalloc double[] { 0, 1.5, 2.5, 3.5 };
    *((int*)meshNode + 1) = 11;
    var mn = (MeshNode*)meshNode;
    Console.WriteLine($"mesh node: {Module1.GetMeshNodeId(mn)} {Module1.GetMeshNodeX(mn)} {Module1.GetMeshNodeY(mn)} {Module1.GetMeshNodeZ(mn)}");

    int* meshElement = stackalloc int[] { 0, 5, 3, 0, 0, 0, 4 };
    *(void**)(meshElement + 3) = NativeMemory.Alloc(8);
    var me = (MeshElement*)meshElement;
    Module1.DestroyMeshElement(me);
    Console.WriteLine($"mesh element: {Module1.GetMeshElementId(me)} {Module1.GetMeshElementShape(me)} {Module1.GetMeshElementPolygonId(me)}, released: {*(void**)(meshElement + 3) == null}");
}
