/*
 * Looks up localized UI strings by key through one lazily created ResourceManager. Each static
 * property reads its key in Culture, so setting Culture switches the language of every later
 * lookup.
 */
using System.Globalization;
using System.Resources;

namespace BRITETO.Printer.FunctionSimple
{
    /// <summary>
    /// 强类型资源类（MyResources.resx，中文：MyResources.zh-CN.resx）
    /// </summary>
    public class MyResources
    {
        /// <summary>
        /// Created on the first use of ResourceManager and reused afterwards.
        /// </summary>
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BRITETO.Printer.FunctionSimple.MyResources", typeof(MyResources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// When null, ResourceManager uses the current UI culture. When set to zh-CN, lookups come
        /// from the zh-CN resources and fall back to the neutral ones for missing keys.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        public static string choicePrinter
        {
            // GetString returns null when the key is absent in every culture it checks.
            get { return ResourceManager.GetString("choicePrinter", Culture); }
        }

        public static string choiceCom
        {
            get { return ResourceManager.GetString("choiceCom", Culture); }
        }

        public static string JustSupportComPort
        {
            get { return ResourceManager.GetString("JustSupportComPort", Culture); }
        }

        public static string communicate
        {
            get { return ResourceManager.GetString("communicate", Culture); }
        }

        public static string ReciveDataError
        {
            get { return ResourceManager.GetString("ReciveDataError", Culture); }
        }
    }
}
