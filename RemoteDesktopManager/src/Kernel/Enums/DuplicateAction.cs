/*
 * Seven duplicate actions, which ShowDuplicateActionMessage returns; Apply, declared first, is
 * zero.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum DuplicateAction
    {
        Apply,
        ApplyToAll,
        ApplyToAllNoImports,
        Cancel,
        CreateNew,
        Ignore,
        Overwrite
    }
}
