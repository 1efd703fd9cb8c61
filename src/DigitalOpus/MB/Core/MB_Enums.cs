/*
 * Option enums for mesh baking: the output target, the renderer kind, and how the second UV set is
 * handled for lightmapping.
 */
namespace DigitalOpus.MB.Core
{
    public enum MB_OutputOptions
    {
        bakeIntoPrefab = 0,
        bakeMeshsInPlace = 1,
        bakeTextureAtlasesOnly = 2,
        bakeIntoSceneObject = 3,
    }

    public enum MB_RenderType
    {
        meshRenderer = 0,
        skinnedMeshRenderer = 1,
    }

    /// <summary>
    /// The numbering differs from MB_OutputOptions. For example, bakeIntoPrefab is 0 there and 2
    /// here, so a stored integer means different options in the two enums.
    /// </summary>
    public enum MB2_OutputOptions
    {
        bakeIntoSceneObject = 0,
        bakeMeshAssetsInPlace = 1,
        bakeIntoPrefab = 2,
    }

    public enum MB2_LightmapOptions
    {
        preserve_current_lightmapping = 0,
        ignore_UV2 = 1,
        copy_UV2_unchanged = 2,
        generate_new_UV2_layout = 3,
    }
}
