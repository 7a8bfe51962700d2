using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ThemeManager
    {
        /// <summary>The theme the user chose in the options.</summary>
        public static WindowsUITheme Theme => OptionManager.Options.Theme;
    }
}
