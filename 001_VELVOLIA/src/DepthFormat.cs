namespace VELVOLIA
{
    /// <summary>
    /// Defines graphics depth/stencil buffer format.
    /// </summary>
    public enum DepthFormat
    {
        /// <summary>
        /// There is no depth or stencil buffer. This is most commonly used for promary render targets since very few render targets (RenderTarget2D, BackBuffer) need a depth/stencil buffer.
        /// </summary>
        None,

        /// <summary>
        /// The depth buffer has at least 16 bits for the depth. This format is used for primary render targets or other render targets where depth is the only thing being rendered, such as shadow maps.
        /// </summary>
        Depth16,

        /// <summary>
        /// The depth buffer has at least 24 bits for the depth, 8 bits for the stencil. This is the buffer type for 2D graphics.
        /// </summary>
        Depth24,

        /// <summary>
        /// The depth buffer has at least 24 bits for the depth, 8 bits for the stencil. This is the buffer type for 3D graphics.
        /// </summary>
        Depth24Stencil8
    }
}
