namespace MelriBex.Compression
{
    /// <summary>
    /// Indicates whether to compress for write or decompress for read.
    /// </summary>
    public enum CompressionMode
    {
        /// <summary>
        /// Decompress
        /// </summary>
        Decompress,

        /// <summary>
        /// Compress
        /// </summary>
        Compress
    }
}
