/*
 * Defines each data-entry kind as a constructor that hands the base its enum value, display name,
 * SVG name and ordered field list. Fields are built two ways: DataEntryField.Property names a
 * property of the entry's data-entry part to read, while the other constructor takes a lambda over
 * the entry. The lambda form is used for values read straight off DataEntry or obtained through
 * ConnectionBusinessHelper. A trailing true marks a field sensitive, which keeps it out of the
 * HTML overview unless passwords are included; CSV and XML exports list every field.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    // The seventeen data-entry kinds: each gives its type, name, image and fields. Values the
    // data-entry part does not hold as a property of its own read as empty.

    public class DataEntryAlarmConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Only Code is sensitive, so an overview without passwords shows Company and Phone.
        /// </summary>
        public DataEntryAlarmConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Alarm, "Alarm Code", SvgNames.Alarm,
                DataEntryField.Property("Company", "AlarmCompany"),
                DataEntryField.Property("Phone", "AlarmPhone"),
                DataEntryField.Property("Code", "AlarmCode", true))
        {
        }
    }

    public class DataEntryBankConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// CSV columns run Bank, Account Number, Transit Number, PIN; in XML they become Bank,
        /// AccountNumber, TransitNumber, PIN. The account number and PIN are left out of an
        /// overview without passwords.
        /// </summary>
        public DataEntryBankConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Bank, "Bank Information", SvgNames.Bank,
                DataEntryField.Property("Bank", "BankName"),
                DataEntryField.Property("Account Number", "BankAccountNumber", true),
                DataEntryField.Property("Transit Number", "BankTransitNumber"),
                DataEntryField.Property("PIN", "BankPin", true))
        {
        }
    }

    public class DataEntryCredentialConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Uses the Generic enum value rather than one named for credentials. User name, domain and
        /// password come through ConnectionBusinessHelper rather than a named property, and only
        /// the password is sensitive.
        /// </summary>
        public DataEntryCredentialConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Generic, "Credential", SvgNames.Credentials,
                new DataEntryField("URL", c => c.DataEntry.Url),
                new DataEntryField("User Name", c => ConnectionBusinessHelper.GetDataEntryHostUserName(c)),
                new DataEntryField("Domain", c => ConnectionBusinessHelper.GetDataEntryHostDomain(c)),
                new DataEntryField("Password", c => ConnectionBusinessHelper.GetDataEntryHostPassword(c), true))
        {
        }
    }

    public class DataEntryCreditCardConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Three of the five fields are sensitive; without passwords the overview keeps only Owner
        /// and Expiration.
        /// </summary>
        public DataEntryCreditCardConnectionTypeDescriptor()
            : base(DataEntryConnectionType.CreditCard, "Credit Card", SvgNames.CreditCard,
                DataEntryField.Property("Owner", "CreditCardOwnerName"),
                DataEntryField.Property("Card Number", "CreditCardNumber", true),
                DataEntryField.Property("Expiration", "CreditCardExpirationDate"),
                DataEntryField.Property("CVV", "CreditCardCvv", true),
                DataEntryField.Property("PIN", "CreditCardPin", true))
        {
        }
    }

    public class DataEntryCryptoColdStorageConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// The public key stays visible; the private key and the recovery phrase are sensitive.
        /// </summary>
        public DataEntryCryptoColdStorageConnectionTypeDescriptor()
            : base(DataEntryConnectionType.CryptoColdStorage, "Crypto Wallet", SvgNames.Bitcoin,
                DataEntryField.Property("Wallet", "CryptoWalletName"),
                DataEntryField.Property("Public Key", "CryptoPublicKey"),
                DataEntryField.Property("Private Key", "CryptoPrivateKey", true),
                DataEntryField.Property("Recovery Phrase", "CryptoRecoveryPhrase", true))
        {
        }
    }

    public class DataEntryDoorCodeConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Location is always shown; the code is sensitive.
        /// </summary>
        public DataEntryDoorCodeConnectionTypeDescriptor()
            : base(DataEntryConnectionType.DoorCode, "Door Code", SvgNames.Door,
                DataEntryField.Property("Location", "DoorLocation"),
                DataEntryField.Property("Code", "DoorCode", true))
        {
        }
    }

    public class DataEntryDriverLicenseConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Only the licence number is sensitive; name and expiration always reach the overview.
        /// </summary>
        public DataEntryDriverLicenseConnectionTypeDescriptor()
            : base(DataEntryConnectionType.DriverLicense, "Driver's License", SvgNames.DriverLicense,
                DataEntryField.Property("Name", "DriverLicenseName"),
                DataEntryField.Property("Number", "DriverLicenseNumber", true),
                DataEntryField.Property("Expiration", "DriverLicenseExpirationDate"))
        {
        }
    }

    public class DataEntryEmailAccountConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Address and server are read as properties, while user name and password go through the
        /// helper, as for credential entries.
        /// </summary>
        public DataEntryEmailAccountConnectionTypeDescriptor()
            : base(DataEntryConnectionType.EmailAccount, "Email Account", SvgNames.Email,
                DataEntryField.Property("Email", "EmailAddress"),
                DataEntryField.Property("Server", "EmailServer"),
                new DataEntryField("User Name", c => ConnectionBusinessHelper.GetDataEntryHostUserName(c)),
                new DataEntryField("Password", c => ConnectionBusinessHelper.GetDataEntryHostPassword(c), true))
        {
        }
    }

    public class DataEntryMembershipConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// The organization is read from MembershipName; the member number is sensitive.
        /// </summary>
        public DataEntryMembershipConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Membership, "Membership", SvgNames.Account,
                DataEntryField.Property("Organization", "MembershipName"),
                DataEntryField.Property("Member Number", "MembershipNumber", true),
                DataEntryField.Property("Expiration", "MembershipExpirationDate"))
        {
        }
    }

    public class DataEntryOtherConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Just a user name and a sensitive password, both through the helper, so the overview
        /// without passwords has a single row.
        /// </summary>
        public DataEntryOtherConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Other, "Other", SvgNames.Other,
                new DataEntryField("User Name", c => ConnectionBusinessHelper.GetDataEntryHostUserName(c)),
                new DataEntryField("Password", c => ConnectionBusinessHelper.GetDataEntryHostPassword(c), true))
        {
        }
    }

    public class DataEntryPassportConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Four fields, with Number the only sensitive one; the XML elements are Name, Number,
        /// Country and Expiration.
        /// </summary>
        public DataEntryPassportConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Passport, "Passport", SvgNames.Passport,
                DataEntryField.Property("Name", "PassportName"),
                DataEntryField.Property("Number", "PassportNumber", true),
                DataEntryField.Property("Country", "PassportCountry"),
                DataEntryField.Property("Expiration", "PassportExpirationDate"))
        {
        }
    }

    public class DataEntrySafeDepositConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// The box number is left visible; only the code is sensitive.
        /// </summary>
        public DataEntrySafeDepositConnectionTypeDescriptor()
            : base(DataEntryConnectionType.SafeDeposit, "Safe Deposit Box", SvgNames.SafeDeposit,
                DataEntryField.Property("Bank", "SafeDepositBank"),
                DataEntryField.Property("Box Number", "SafeDepositBoxNumber"),
                DataEntryField.Property("Code", "SafeDepositCode", true))
        {
        }
    }

    public class DataEntrySecureNoteConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Its single field is sensitive, so an overview without passwords gets no rows at all,
        /// while CSV and XML still carry ClearTextSecureNote.
        /// </summary>
        public DataEntrySecureNoteConnectionTypeDescriptor()
            : base(DataEntryConnectionType.SecureNote, "Secure Note", SvgNames.SecureNote,
                new DataEntryField("Note", c => c.DataEntry.ClearTextSecureNote, true))
        {
        }
    }

    public class DataEntrySocialSecurityNumberConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Uses the Employee image; the number is sensitive, the name is not.
        /// </summary>
        public DataEntrySocialSecurityNumberConnectionTypeDescriptor()
            : base(DataEntryConnectionType.SocialSecurityNumber, "Social Security Number", SvgNames.Employee,
                DataEntryField.Property("Name", "SocialSecurityName"),
                DataEntryField.Property("Number", "SocialSecurityNumber", true))
        {
        }
    }

    /// <summary>
    /// Software licences; the legacy serial add-on migrates into this kind.
    /// </summary>
    public class DataEntrySoftwareConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Registered To reads SoftwareUserName and becomes the XML element RegisteredTo; Serial
        /// reads SoftwareSerials and is sensitive.
        /// </summary>
        public DataEntrySoftwareConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Serial, "Software License", SvgNames.CopySerial,
                new DataEntryField("Software", c => c.DataEntry.Software),
                new DataEntryField("Version", c => c.DataEntry.SoftwareVersion),
                new DataEntryField("Registered To", c => c.DataEntry.SoftwareUserName),
                new DataEntryField("Serial", c => c.DataEntry.SoftwareSerials, true))
        {
        }
    }

    public class DataEntryWebConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// The same fields as the credential kind minus Domain, under the Web enum value, so its
        /// CSV has three columns: URL, User Name, Password.
        /// </summary>
        public DataEntryWebConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Web, "Web", SvgNames.HomePage,
                new DataEntryField("URL", c => c.DataEntry.Url),
                new DataEntryField("User Name", c => ConnectionBusinessHelper.GetDataEntryHostUserName(c)),
                new DataEntryField("Password", c => ConnectionBusinessHelper.GetDataEntryHostPassword(c), true))
        {
        }
    }

    public class DataEntryWifiConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        /// <summary>
        /// Network Name reads WifiSsid and becomes NetworkName in XML; only the password is
        /// sensitive.
        /// </summary>
        public DataEntryWifiConnectionTypeDescriptor()
            : base(DataEntryConnectionType.Wifi, "WiFi", SvgNames.Wifi,
                DataEntryField.Property("Network Name", "WifiSsid"),
                DataEntryField.Property("Security", "WifiSecurity"),
                DataEntryField.Property("Password", "WifiPassword", true))
        {
        }
    }
}
