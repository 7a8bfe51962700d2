/*
 * Container item kinds, numbered 0 to 15 in declaration order.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrContainerItemType
    {
        /// <summary>
        /// ContainerItemText is 0, so it is the default value, and ContainerItemHostName ends the
        /// range at 15.
        /// </summary>
        ContainerItemText,
        ContainerItemPassword,
        ContainerItemDate,
        ContainerItemCheck,
        ContainerItemUrl,
        ContainerItemEmail,
        ContainerItemPhone,
        ContainerItemList,
        ContainerItemHeader,
        ContainerItemMemo,
        ContainerItemPasswordMemo,
        ContainerItemInt,
        ContainerItemDecimal,
        ContainerItemUserName,
        ContainerItemIp,
        ContainerItemHostName
    }
}
