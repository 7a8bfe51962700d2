/*
 * Every option kind derives from the empty PsrOption base, so one list or parameter can hold any
 * of them. Only the list option carries data, the text of its selected item; the other kinds
 * differ by type alone.
 */
namespace PsrApi.Data
{
    public class PsrOption { }

    public class PsrOptionList : PsrOption
    {
        public string ValueSelectedItem { get; set; }
    }

    public class PsrOptionString : PsrOption { }
    public class PsrOptionPassword : PsrOption { }
    public class PsrOptionInteger : PsrOption { }
    public class PsrOptionDouble : PsrOption { }
    public class PsrOptionDateTime : PsrOption { }
    public class PsrOptionBoolean : PsrOption { }
    public class PsrOptionFile : PsrOption { }
    public class PsrOptionFolder : PsrOption { }
    public class PsrOptionTime : PsrOption { }
    public class PsrOptionIntegerExt : PsrOption { }
    public class PsrOptionDoubleExt : PsrOption { }
    public class PsrOptionGlobalEncrypted : PsrOption { }
}
