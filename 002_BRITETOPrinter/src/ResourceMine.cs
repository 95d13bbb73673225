/*
 * Creates one ResourceManager for the ResourceMine resources of this assembly on first use and
 * reads String1 from it in Culture. When Culture is null, ResourceManager.GetString falls back to
 * the current UI culture.
 */
using System.Globalization;
using System.Resources;

namespace BRITETO.Printer.PrinterConfigure
{
    /// <summary>
    /// 强类型资源类（ResourceMine.resx）
    /// </summary>
    public class ResourceMine
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BRITETO.Printer.PrinterConfigure.ResourceMine", typeof(ResourceMine).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string String1
        {
            get { return ResourceManager.GetString("String1", Culture); }
        }
    }
}
