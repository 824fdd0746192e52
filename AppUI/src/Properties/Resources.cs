using System.Drawing;

namespace AppUI.Properties
{
    /// <summary>
    /// The program's images. The picture files are not in the tree, so each is a blank
    /// placeholder of the size the form that shows it uses.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap rodownnew1 => Blank(60, 40);
        internal static Bitmap roUpnew1 => Blank(60, 40);
        internal static Bitmap co2stripper1 => Blank(40, 60);
        internal static Bitmap co2stripperDown1 => Blank(40, 60);
        internal static Bitmap scaler => Blank(40, 40);
        internal static Bitmap scalerDown => Blank(40, 40);
        internal static Bitmap UFDiagram => Blank(640, 300);
        internal static Bitmap prironex_logo => Blank(160, 48);

        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }
    }
}
