/*
 * Info field kinds, numbered 0 (InfoFieldTypeText) to 8 (InfoFieldTypeSso); the trailing comma
 * after the last member is legal.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrContainerInfoFieldType
    {
        InfoFieldTypeText,
        InfoFieldTypeUrl,
        InfoFieldTypeEmail,
        InfoFieldTypePhone,
        InfoFieldTypeRdp,
        InfoFieldTypeFtp,
        InfoFieldTypeDate,
        InfoFieldTypeSsh,
        InfoFieldTypeSso,
    }
}
