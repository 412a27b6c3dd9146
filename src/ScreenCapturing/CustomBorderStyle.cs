namespace ScreenCapturing
{
    /// <summary>
    /// Defines a border style for recorded file.
    /// </summary>
    public enum CustomBorderStyle
    {
        /// <summary>
        /// No border
        /// </summary>
        None,

        /// <summary>
        /// Border by dash lines
        /// </summary>
        Dashed,

        /// <summary>
        /// Border by dotted lines
        /// </summary>
        Dotted,

        /// <summary>
        /// 3D bumped border
        /// </summary>
        Bump,

        /// <summary>
        /// 3D etched border
        /// </summary>
        Etched,

        /// <summary>
        /// 3D flat border
        /// </summary>
        Flat,

        /// <summary>
        /// 3D raised border
        /// </summary>
        Raised,

        /// <summary>
        /// 3D sunken border
        /// </summary>
        Sunken
    }
}
