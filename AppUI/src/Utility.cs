/*
 * Holds the culture and resource manager used to look up localized control text. SettingCulture
 * must run before ControlValue, because both static fields start null.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace AppUI
{
    public static class Utility
    {
        // 언어별 가져오기
        public static CultureInfo culture;
        public static ResourceManager rm;

        public static string ControlValue(string ContName)
        {
            string ControlTxt = string.Empty;
            // ResourceManager.GetString returns null when the name has no entry for this culture
            // or its fallbacks.
            ControlTxt = rm.GetString(ContName, culture);

            return ControlTxt;
        }

        public static void SettingCulture()
        {
            // 컬처
            culture = CultureInfo.CreateSpecificCulture("zh-TW");

            // 리소스 (언어도 뽑아낸다.)
            rm = new ResourceManager("AppUI.FlowSheetForm", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Uses the same fixed zh-TW culture, but reads resources from the given base name.
        /// </summary>
        public static void SettingCulture(string strFromPath)
        {
            // 컬처
            culture = CultureInfo.CreateSpecificCulture("zh-TW");

            // 리소스 (언어도 뽑아낸다.)
            rm = new ResourceManager(strFromPath, Assembly.GetExecutingAssembly());
        }
    }
}
