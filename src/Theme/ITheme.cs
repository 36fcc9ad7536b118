namespace CysaRex.Theme
{
    /// <summary>
    /// A window or control that repaints itself in the theme named by
    /// SettingInfo.AppSettingInfo.SELECT_THEME. The settings window calls ChangeTheme on every
    /// open form that implements it, and on their visible controls that implement it.
    /// </summary>
    public interface ITheme
    {
        void ChangeTheme();
    }
}
