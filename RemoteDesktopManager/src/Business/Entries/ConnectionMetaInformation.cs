using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The information about an entry: contact data, custom fields, keywords, expiration, password history.</summary>
    public class ConnectionMetaInformation
    {
        public string ConnectionSubType { get; set; }

        public ContactConnectionType ContactType { get; set; }

        public string Domain { get; set; }

        public string MacAddress { get; set; }

        public string UPN { get; set; }

        public string AssociatedEmail { get; set; }

        public string Keywords { get; set; }

        public DateTime? Expiration { get; set; }

        public bool IsJumpHost { get; set; }

        public bool JumpForceNewSession { get; set; }

        public DefaultBoolean AllowMultipleConnections { get; set; }

        public string CustomField1Title { get; set; }

        public string CustomField1Value { get; set; }

        public bool CustomField1Hidden { get; set; }

        public string CustomField2Title { get; set; }

        public string CustomField2Value { get; set; }

        public bool CustomField2Hidden { get; set; }

        public string CustomField3Title { get; set; }

        public string CustomField3Value { get; set; }

        public bool CustomField3Hidden { get; set; }

        public string CustomField4Title { get; set; }

        public string CustomField4Value { get; set; }

        public bool CustomField4Hidden { get; set; }

        public string CustomField5Title { get; set; }

        public string CustomField5Value { get; set; }

        public bool CustomField5Hidden { get; set; }

        /// <summary>The custom fields after the five first ones.</summary>
        public CustomFieldEntity[] CustomFieldEntities { get; set; } = new CustomFieldEntity[0];

        /// <summary>The former passwords, most recent last.</summary>
        public PasswordHistory[] PasswordHistory { get; set; } = new PasswordHistory[0];

        /// <summary>
        /// Adds the password to the history unless it is empty or already the most recent one
        /// (force adds it when the history is empty, for the entries of an old format).
        /// </summary>
        public void SavePasswordHistory(string password, bool force = false)
        {
            SavePasswordHistory(password, null, null, force);
        }

        /// <summary>Adds the accounts of a credential list whose password changed.</summary>
        public void SavePasswordHistory(PasswordListItem[] passwordList)
        {
            foreach (var item in passwordList ?? new PasswordListItem[0])
            {
                SavePasswordHistory(item.Password, item.User, item.Domain, false);
            }
        }

        private void SavePasswordHistory(string password, string userName, string domain, bool force)
        {
            if (string.IsNullOrEmpty(password))
            {
                return;
            }

            var history = new List<PasswordHistory>(PasswordHistory ?? new PasswordHistory[0]);
            var last = history.LastOrDefault(h => h.UserName == userName && h.Domain == domain);
            if (last != null && last.Password == password && !(force && history.Count == 0))
            {
                return;
            }

            history.Add(new PasswordHistory
            {
                Password = password,
                UserName = userName,
                Domain = domain,
                ModifiedBy = Environment.UserName,
                ModifiedDateTime = DateTime.Now,
            });
            PasswordHistory = history.ToArray();
        }
    }
}
