using System;

namespace VELVOLIA
{
    /// <summary>
    /// Defines graphics surface formats.
    /// </summary>
    public enum SurfaceFormat
    {
        /// <summary>
        /// 32 bit ARGB pixel format.
        /// </summary>
        Color,

        /// <summary>
        /// 16 bit BGR pixel format where 5 bits are reserved for blue and red, and 6 bits are reserved for green.
        /// </summary>
        Bgr565,

        /// <summary>
        /// 16 bit BGRA pixel format where all colors are represented by 5 bits, and 1 bit is reserved for alpha.
        /// </summary>
        Bgra5551,

        /// <summary>
        /// 16 bit BGRA pixel format where all colors are represented by 4 bits, and 4 bits are reserved for alpha.
        /// </summary>
        Bgra4444,

        /// <summary>
        /// Texture format compression.
        /// </summary>
        Dxt1,

        /// <summary>
        /// Texture format compression.
        /// </summary>
        Dxt3,

        /// <summary>
        /// Texture format compression.
        /// </summary>
        Dxt5,

        /// <summary>
        /// 16 bit bump-map format where |U|^2 + |V|^2 == 1.
        /// </summary>
        NormalizedByte2,

        /// <summary>
        /// 32 bit bump-map format where |U|^2 + |V|^2 + |W|^2 + |Q|^2 == 1.
        /// </summary>
        NormalizedByte4,

        /// <summary>
        /// 32 bit normal texture format with 10 bits for RGB, and 2 bits for alpha.
        /// </summary>
        Rgba1010102,

        /// <summary>
        /// 32 bit texture format with 16 bits for red and 16 bits for green.
        /// </summary>
        Rg32,

        /// <summary>
        /// 64 bit texture format with 16 bits per channel + alpha.
        /// </summary>
        Rgba64,

        /// <summary>
        /// 8 bit alpha only format.
        /// </summary>
        Alpha8,

        /// <summary>
        /// 32 bit single-component floating point format.
        /// </summary>
        Single,

        /// <summary>
        /// 64 bit two-component floating point format, in contrast to the related Rg32 which is scaled 0 - 1, this format does not have any scale.
        /// </summary>
        Vector2,

        /// <summary>
        /// 128 bit four-component floating point format, in contrast to the related Rgba64 which is scaled 0 - 1, this format does not have any scale.
        /// </summary>
        Vector4,

        /// <summary>
        /// 16 bit single-component floating point format, in contrast to the "normal" full 32 bit Single type, this does not have as many digits of precision due to the smaller format.
        /// </summary>
        HalfSingle,

        /// <summary>
        /// 32 bit two-component floating point format, in contrast to the "normal" full 128 bit Vector2 type, this does not have as many digits of precision due to the smaller format.
        /// </summary>
        HalfVector2,

        /// <summary>
        /// Same meaning as "Color", but if HDR is supported it is converted to a 16 floating-point texture.
        /// </summary>
        HalfVector4,

        /// <summary>
        /// 64 bit four-component floating point format (16 bits per channel + alpha). The same as HalfVector4, except that blending is supported on all hardware. This format may not be supported on all hardware. If the format is not present, attempting to resolve it to a scene HDR or floating point texture will produce errors. Check profiles for support.
        /// </summary>
        HdrBlendable,
    }
}
