/*
 * Twenty-one document kinds numbered 0 to 20; DEFAULT is 0 and so also the enum's default value,
 * and Word is 20.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DocumentConnectionType
    {
        DEFAULT,
        Certificate,
        Email,
        Excel,
        Html,
        HtmlEditor,
        Image,
        MicrosoftOffice,
        OneNote,
        PDF,
        Phonebook,
        PowerPoint,
        RDD,
        RichTextEditor,
        Spreadsheet,
        TextEditor,
        TextPlain,
        TextRtf,
        Video,
        Visio,
        Word
    }
}
