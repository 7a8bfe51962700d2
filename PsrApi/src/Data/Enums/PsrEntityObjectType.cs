/*
 * Entity kinds numbered 0 to 21 in declaration order; EntityObjectTypeUnknown is 0 and so is the
 * default value.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrEntityObjectType
    {
        EntityObjectTypeUnknown,
        /// <summary>
        /// Password 1, Formular 2 and Document 3 sit one above PsrContainerType's Password 0, Form
        /// 1 and Document 2.
        /// </summary>
        EntityObjectTypePassword,
        EntityObjectTypeFormular,
        EntityObjectTypeDocument,
        EntityObjectTypeRole,
        EntityObjectTypeUser,
        EntityObjectTypeGroup,
        EntityObjectTypeSeal,
        EntityObjectTypeTriggerAlert,
        EntityObjectTypeLogbookEntry,
        EntityObjectTypeContainerItem,
        EntityObjectTypeActiveDirectoryProfile,
        EntityObjectTypeSystemTask,
        EntityObjectTypeApplication,
        EntityObjectTypeMultiFactorAuthenticator,
        EntityObjectTypeTag,
        EntityObjectTypePolicy,
        EntityObjectTypeReportQueryConfig,
        EntityObjectTypeServerKey,
        EntityObjectTypePasswordReset,
        EntityObjectTypeTemplateGroup,
        EntityObjectTypeSealTemplate
    }
}
