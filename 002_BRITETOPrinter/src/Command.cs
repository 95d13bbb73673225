/*
 * Holds the command texts for the printer's command set. Setter commands get their parameter
 * appended directly, with no separator, before WriteCommand adds the line ending.
 */
namespace BRITETO.Printer
{
    /// <summary>
    /// TSC 命令文本，发送时后接参数（如有）和 "\n\r"
    /// </summary>
    public static class Command
    {
        public const string TSC_GetProduceDate = "ZZZGETDATE";
        public const string TSC_GetProtocol = "ZZZGETPROTOCOL";
        public const string TSC_SetProtocol = "ZZZSETPROTOCOL";
        public const string TSC_GetID = "ZZZGETID";
        public const string TSC_GetSN = "ZZZGETSN";
        public const string TSC_SetID = "ZZZSETID";
        public const string TSC_SetSN = "ZZZSETSN";
        public const string TSC_CLSLearnFlag = "ZZZCLSLEARN";
        public const string TSC_SetSpeed = "ZZZSETSPEED";
        public const string TSC_SetDensity = "ZZZSETDENSITY";
        /// <summary>
        /// Sent with width, height and gap joined by commas, for example "ZZZSETLABEL60,40,2".
        /// </summary>
        public const string TSC_SetLabel = "ZZZSETLABEL";
    }
}
