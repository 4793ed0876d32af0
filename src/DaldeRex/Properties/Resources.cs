namespace DaldeRex.Properties
{
    using System.Drawing;

    /// <summary>
    /// The pictures of the forms: blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// About box logo
        /// </summary>
        internal static Bitmap GetLogoBitmap()
        {
            return new Bitmap(86, 87);
        }

        /// <summary>
        /// Main window landing picture
        /// </summary>
        internal static Bitmap GetLandingPageBitmap()
        {
            return new Bitmap(640, 480);
        }
    }
}
