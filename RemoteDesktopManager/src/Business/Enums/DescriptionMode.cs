/*
 * Three description formats; Plain is 0, RTF is 1, Url is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DescriptionMode
    {
        Plain,
        RTF,
        Url
    }
}
