namespace VELVOLIA
{
    /// <summary>
    /// Describes the structure of vertices in GraphicsDevice draw methods. 
    /// </summary>
    public enum PrimitiveType
    {
        /// <summary>
        /// Vertices make up individual disjoint triangles, with optional edge culling. (this is default)
        /// </summary>
        TriangleList = 4,

        /// <summary>
        /// Vertices make up a triangle strip, with optional edge culling.
        /// </summary>
        TriangleStrip = 5,

        /// <summary>
        /// Vertices make up individual disjoint line segments.
        /// </summary>
        LineList = 1,

        /// <summary>
        /// Vertices make up an unclosed line loop, ending the the last and de facto front of the array.
        /// </summary>
        LineStrip = 3
    }
}
