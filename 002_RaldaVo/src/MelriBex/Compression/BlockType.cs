/*
 * Compression block kinds with explicit values 0 to 2: uncompressed, static and dynamic.
 */
namespace MelriBex.Compression
{
    enum BlockType
    {
        Uncompressed = 0,
        Static = 1,
        Dynamic = 2
    }
}
