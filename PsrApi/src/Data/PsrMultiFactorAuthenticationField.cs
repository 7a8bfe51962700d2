/*
 * One input field for multi-factor authentication. Its type is fixed by the internal constructor,
 * while Value can be set from outside.
 */
using PsrApi.Data.Enums;
namespace PsrApi.Data
{
    public class PsrMultiFactorAuthenticationField
    {
        public PsrMultiFactorField Type
        {
            get;
        }
        public string Value
        {
            get;
            set;
        }

        internal PsrMultiFactorAuthenticationField(PsrMultiFactorField type)
        {
            Type = type;
        }
    }
}
