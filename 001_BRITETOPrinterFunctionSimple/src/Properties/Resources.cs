/*
 * Gives typed access to the km_logo bitmap in the Properties resources through a lazily created
 * ResourceManager. Culture is optional; when it is null, the current UI culture is used.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BRITETO.Printer.FunctionSimple.Properties
{
    /// <summary>
    /// 强类型资源类（Properties/Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BRITETO.Printer.FunctionSimple.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap km_logo
        {
            // GetObject returns null for a missing entry, and the cast then yields null rather
            // than throwing.
            get { return (Bitmap)ResourceManager.GetObject("km_logo", Culture); }
        }
    }
}
