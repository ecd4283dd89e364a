/*
 * xUnit facts that build each object's memory by hand, call Module1 on it and check the values
 * read, the fields written, the buffers freed and the mesher settings stored.
 */
using System.Runtime.InteropServices;
using Bentley_Str_ModelMeshGenerator_Native;
using Xunit;

public unsafe class Module1Tests
{
    [Fact]
    public void ReadsModelNode()
    {
        byte* b = stackalloc byte[36];
        *(double*)(b + 12) = 4.5;
        *(double*)(b + 20) = 0.6;
        *(double*)(b + 28) = 0.8;
        var n = (ModelNode*)b;
        Assert.Equal(4.5, Module1.GetModelNodeElevation(n));
        Assert.Equal(0.6, Module1.GetModelNodeNormalX(n));
        Assert.Equal(0.8, Module1.GetModelNodeNormalY(n));
    }

    [Fact]
    public void IdentifiesAndNumbersModelElement()
    {
        int* i = stackalloc int[] { 7, 2, 0, 0, 0, 0, 0, 0, 0 };
        // e points 16 bytes in: id and type are ints 0 and 1 before it, and the index is stored in
        // int 8, 16 bytes after it.
        var e = (ModelElement*)(i + 4);
        Module1.SetModelElementIndex(e, 9);
        Assert.Equal(7, Module1.GetModelElementId(e));
        Assert.Equal((ModelElementType)2, Module1.GetModelElementType(e));
        Assert.Equal(9, i[8]);
        Assert.Equal(9, Module1.GetModelElementIndex(e));
    }

    [Fact]
    public void ReleasesClosedElementFromEachHolder()
    {
        void** b = stackalloc void*[9];
        b[6] = NativeMemory.Alloc(8);
        Module1.DestroyModelOpening((ModelOpening*)b);
        Assert.True(b[6] == null);
        b[6] = NativeMemory.Alloc(8);
        Module1.DestroyModelEmbeddedPolygon((ModelEmbeddedPolygon*)b);
        Assert.True(b[6] == null);
        b[6] = NativeMemory.Alloc(8);
        // This pointer is 44 bytes into the block, yet the same slot 6 must be cleared.
        Module1.DestroyModelElementClosedFromBase((ModelElementClosed*)((byte*)b + 44));
        Assert.True(b[6] == null);
    }

    [Fact]
    public void GeneratesMeshThenMeshesOnlyPolygonsTheMesherHolds()
    {
        var m = new IntersectionMesherWrapper { PolygonCount = 2 };
        void** b = stackalloc void*[] { null, &m };
        var g = (ModelMeshGeneratorImpl*)b;
        // Size 0 fails, then 0.5 succeeds and is stored; MeshPolygon below relies on that stored
        // size.
        Assert.False(Module1.GenerateMesh(g, (ModelMeshType)1, 0, 0.01));
        Assert.True(Module1.GenerateMesh(g, (ModelMeshType)1, 0.5, 0.01));
        Assert.Equal((ModelMeshType)1, m.MeshType);
        Assert.Equal(0.5, m.MeshSize);
        Assert.Equal(0.01, m.Tolerance);
        Assert.True(Module1.MeshPolygon(g, 1));
        // Polygon 2 equals PolygonCount, so it lies past the last accepted id, 1.
        Assert.False(Module1.MeshPolygon(g, 2));
    }

    [Fact]
    public void ReadsMeshNode()
    {
        // The id is the int at byte 4, inside the first double; X, Y and Z are the doubles at
        // bytes 8, 16 and 24.
        double* d = stackalloc double[] { 0, 1.5, 2.5, 3.5 };
        *((int*)d + 1) = 11;
        var n = (MeshNode*)d;
        Assert.Equal(11, Module1.GetMeshNodeId(n));
        Assert.Equal(1.5, Module1.GetMeshNodeX(n));
        Assert.Equal(2.5, Module1.GetMeshNodeY(n));
        Assert.Equal(3.5, Module1.GetMeshNodeZ(n));
    }

    [Fact]
    public void ReadsAndReleasesMeshElement()
    {
        // Id 5, shape 3 and polygon id 4 sit in ints 1, 2 and 6; the pointer written next fills
        // bytes 12 onward without reaching int 6.
        int* i = stackalloc int[] { 0, 5, 3, 0, 0, 0, 4 };
        *(void**)(i + 3) = NativeMemory.Alloc(8);
        var e = (MeshElement*)i;
        Assert.Equal(5, Module1.GetMeshElementId(e));
        Assert.Equal((MeshElementShape)3, Module1.GetMeshElementShape(e));
        Assert.Equal(4, Module1.GetMeshElementPolygonId(e));
        Module1.DestroyMeshElement(e);
        Assert.True(*(void**)(i + 3) == null);
    }
}
