/*
 * Each document kind passes its type, display name, image, an embedded flag and its extensions to
 * the DocumentTypeDescriptor constructor. The order of the extensions matters, because
 * DefaultExtension takes the first one and adds a dot. Some kinds claim the same extension as
 * another kind, so both get the same default extension for new files.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    // The twenty document kinds: each gives its type, name, image, extensions and whether the
    // program shows it itself.

    public class DefaultDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Its single "*" filter makes DefaultExtension return an empty string, because that
        /// property checks for "*" in the first slot.
        /// </summary>
        public DefaultDocumentTypeDescriptor() : base(DocumentConnectionType.DEFAULT, "Document", SvgNames.Document, false, "*") { }
    }

    public class WordDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// "docx" is listed first, so a new Word file gets ".docx"; "doc" is only claimed. Excel,
        /// PowerPoint and Visio follow the same order.
        /// </summary>
        public WordDocumentTypeDescriptor() : base(DocumentConnectionType.Word, "Word", SvgNames.Word, false, "docx", "doc") { }
    }

    public class ExcelDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public ExcelDocumentTypeDescriptor() : base(DocumentConnectionType.Excel, "Excel", SvgNames.Excel, false, "xlsx", "xls") { }
    }

    public class PowerPointDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public PowerPointDocumentTypeDescriptor() : base(DocumentConnectionType.PowerPoint, "PowerPoint", SvgNames.PowerPoint, false, "pptx", "ppt") { }
    }

    public class CertificateDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Claims five extensions, and a new file gets ".cer" because it comes first.
        /// </summary>
        public CertificateDocumentTypeDescriptor() : base(DocumentConnectionType.Certificate, "Certificate", SvgNames.Certificate, false, "cer", "crt", "pem", "pfx", "p12") { }
    }

    public class OneNoteDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public OneNoteDocumentTypeDescriptor() : base(DocumentConnectionType.OneNote, "OneNote", SvgNames.OneNote, false, "one") { }
    }

    public class PDFDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Marked as shown embedded, with "pdf" as its only extension, so its default is ".pdf".
        /// </summary>
        public PDFDocumentTypeDescriptor() : base(DocumentConnectionType.PDF, "PDF", SvgNames.PDF, true, "pdf") { }
    }

    public class VisioDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public VisioDocumentTypeDescriptor() : base(DocumentConnectionType.Visio, "Visio", SvgNames.Visio, false, "vsdx", "vsd") { }
    }

    public class TextPlainDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Claims "txt" and "log" and is shown embedded; the Text Editor kind also claims "txt", so
        /// both default to ".txt".
        /// </summary>
        public TextPlainDocumentTypeDescriptor() : base(DocumentConnectionType.TextPlain, "Text", SvgNames.Text, true, "txt", "log") { }
    }

    public class TextRtfDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Claims "rtf", as the Rich Text Editor kind does; both default to ".rtf" but use
        /// different images (Text and TextBold).
        /// </summary>
        public TextRtfDocumentTypeDescriptor() : base(DocumentConnectionType.TextRtf, "Rich Text", SvgNames.Text, true, "rtf") { }
    }

    public class ImageDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Claims six extensions, including "svg", and defaults to ".png".
        /// </summary>
        public ImageDocumentTypeDescriptor() : base(DocumentConnectionType.Image, "Image", SvgNames.Image, true, "png", "jpg", "jpeg", "gif", "bmp", "svg") { }
    }

    public class PhonebookDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public PhonebookDocumentTypeDescriptor() : base(DocumentConnectionType.Phonebook, "Phonebook", SvgNames.Phonebook, false, "pbk") { }
    }

    public class SpreadsheetDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// "ods" comes before "csv", so new spreadsheets get ".ods".
        /// </summary>
        public SpreadsheetDocumentTypeDescriptor() : base(DocumentConnectionType.Spreadsheet, "Spreadsheet", SvgNames.Spreadsheet, false, "ods", "csv") { }
    }

    public class RichTextEditorDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Shares "rtf" with the Rich Text kind but draws the TextBold image; both are shown
        /// embedded.
        /// </summary>
        public RichTextEditorDocumentTypeDescriptor() : base(DocumentConnectionType.RichTextEditor, "Rich Text Editor", SvgNames.TextBold, true, "rtf") { }
    }

    public class VideoDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Claims five video extensions, defaults to ".mp4", and is not shown embedded.
        /// </summary>
        public VideoDocumentTypeDescriptor() : base(DocumentConnectionType.Video, "Video", SvgNames.Video, false, "mp4", "mkv", "avi", "mov", "wmv") { }
    }

    public class EmailDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public EmailDocumentTypeDescriptor() : base(DocumentConnectionType.Email, "Email", SvgNames.Email, false, "eml", "msg") { }
    }

    public class HtmlDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Claims "html" and "htm", defaulting to ".html"; the HTML Editor kind claims only "html".
        /// </summary>
        public HtmlDocumentTypeDescriptor() : base(DocumentConnectionType.Html, "HTML", SvgNames.Html, true, "html", "htm") { }
    }

    public class HtmlEditorDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Uses the TextCode image; its single "html" extension gives the same default as the HTML
        /// kind.
        /// </summary>
        public HtmlEditorDocumentTypeDescriptor() : base(DocumentConnectionType.HtmlEditor, "HTML Editor", SvgNames.TextCode, true, "html") { }
    }

    public class RDDDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Not shown embedded; its only extension, "rdd", gives ".rdd" for new files.
        /// </summary>
        public RDDDocumentTypeDescriptor() : base(DocumentConnectionType.RDD, "Data Source Document", SvgNames.DataSource, false, "rdd") { }
    }

    public class TextEditorDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        /// <summary>
        /// Claims only "txt" and uses the Note image; it is shown embedded like the Text kind,
        /// which also defaults to ".txt".
        /// </summary>
        public TextEditorDocumentTypeDescriptor() : base(DocumentConnectionType.TextEditor, "Text Editor", SvgNames.Note, true, "txt") { }
    }
}
