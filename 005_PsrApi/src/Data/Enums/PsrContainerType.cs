namespace PsrApi.Data.Enums
{
    public enum PsrContainerType
    {
        Password,
        Form,
        Document
    }
}
