/*
 * Settings form for the 118 model: the FormSetting_106B form with numWidth's maximum raised to
 * 118.
 */
namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// KM-118 参数设置：标签最宽 118 mm
    /// </summary>
    public class FormSetting_118 : FormSetting_106B
    {
        public FormSetting_118()
        {
            this.numWidth.Maximum = 118;
            this.Name = "FormSetting_118";
        }
    }
}
