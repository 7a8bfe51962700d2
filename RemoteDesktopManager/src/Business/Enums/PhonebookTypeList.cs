/*
 * Two values; NotSet is 0, so unset fields read NotSet.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PhonebookTypeList
    {
        NotSet,
        phonebook
    }
}
