/*
 * Screen size choices: modes such as Auto or Fullscreen, followed by fixed resolutions named as
 * width x height.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ScreenSize
    {
        Auto,
        Windows,
        Fullscreen,
        CustomSize,
        DesktopSize,
        UseViewSize,
        X640x480,
        X800x600,
        X1024x768,
        X1280x1024,
        X1440x900,
        X1600x1200,
        X1680x1050,
        X1920x1080,
        X1920x1200
    }
}
