/*
 * Empty types used only as pointer targets, so their sizes say nothing about the memory behind
 * them.
 */
namespace Bentley_Str_ModelMeshGenerator_Native;

// Opaque: Module1.cs reads them at byte offsets.
internal struct ModelNode { }
internal struct ModelElement { }
internal struct ModelElementClosed { }
internal struct ModelOpening { }
internal struct ModelEmbeddedPolygon { }
internal struct ModelMeshGeneratorImpl { }
internal struct MeshNode { }
internal struct MeshElement { }
/// <summary>
/// No named members: values come from integer casts.
/// </summary>
internal enum ModelElementType { }
internal enum ModelMeshType { }
internal enum MeshElementShape { }
