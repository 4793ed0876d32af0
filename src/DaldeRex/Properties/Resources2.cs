namespace DaldeRex.Properties
{
    using System.Drawing;

    /// <summary>
    /// The pictures of the forms: blank placeholders.
    /// </summary>
    internal static class Resources2
    {
        /// <summary>
        /// About box logo
        /// </summary>
        internal static Bitmap GetPrimaryBitmap()
        {
            return new Bitmap(86, 87);
        }

        /// <summary>
        /// Main window landing picture
        /// </summary>
        internal static Bitmap GetSecondaryBitmap()
        {
            return new Bitmap(640, 480);
        }
    }
}
