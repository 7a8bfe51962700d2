using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using PsrApi.Data.Enums;

namespace PsrApi.Internals.InternalObjects
{
    /// <summary>
    ///     AuthOption(AuthenticationOption) object containing the authentication options provided by the server
    /// </summary>
    internal class AuthOption
    {
        /// <summary>
        /// These constants name the separators of the transport string. ToSerializationString
        /// writes the same characters as literals, so a change here alone does not change the
        /// output.
        /// </summary>
        private const char GuidsSeperatorChar = ';';
        private const char PropertiesSeperatorChar = ',';

        #region public properties, readonly properties
        /// <summary>
        /// Mffa type to authenicate
        /// </summary>
        public PsrMultiFactorAuthType AuthType { get { return _authType; } }

        /// <summary>
        /// Indicates wether the MfFa type is mandatory. 
        /// </summary>
        public bool IsMandatory { get { return _isMandatory; } }

        /// <summary>
        /// The name of the MfFa type
        /// </summary>
        public string DisplayName { get { return _displayName; } }

        /// <summary>
        /// Time the object was created
        /// </summary>
        public DateTime ObjectCreationUtcTime { get { return _objectCreationUtcTime; } }

        /// <summary>
        /// Indicates wether an authenticator needs to be initialized 
        /// before he can be used
        /// </summary>
        public bool AuthenticatorNeedsToBeInitialized => _authenticatorNeedsToBeInitialized;

        /// <summary>
        /// Guid of the MfFa type
        /// </summary>
        public Guid GuId => _guId;

        /// <summary>
        /// GuIds of types that will also satisfy this type
        /// </summary>
        public IReadOnlyCollection<Guid> PreviousGuIds => _previousGuIds;

        /// <summary>
        /// Mffa token session id
        /// </summary>
        public String TokenSessionId => _tokenSessionId;

        /// <summary>
        /// Return bytes to verify via a signature
        /// </summary>
        public byte[] DataToSign => _dataToSign;

        /// <summary>
        /// This guards _resultValues. It is recreated after deserialization because the
        /// deserializer does not run the field initializer.
        /// </summary>
        private object _lockToken = new object();
        #endregion

        #region private Attributes

        /// <summary>
        /// Guid of the MfFa type
        /// </summary>
        public Guid _guId;

        /// <summary>
        /// The name of the MfFa type
        /// </summary>
        public String _displayName;

        /// <summary>
        /// Indicates wether the MfFa type is mandatory. 
        /// </summary>
        public bool _isMandatory;

        /// <summary>
        /// Mffa type to authenicate
        /// </summary>
        public PsrMultiFactorAuthType _authType;

        /// <summary>
        /// GuIds of types that will also satisfy this type
        /// </summary>
        public List<Guid> _previousGuIds;

        /// <summary>
        /// Mffa token session id
        /// </summary>
        public string _tokenSessionId;

        /// <summary>
        /// Time the object was created
        /// </summary>
        public DateTime _objectCreationUtcTime;

        /// <summary>
        /// This is set from the server reply and read through AuthenticatorNeedsToBeInitialized.
        /// </summary>
        public bool _authenticatorNeedsToBeInitialized;

        /// <summary>
        /// Return bytes to verify via a signature
        /// </summary>
        public byte[] _dataToSign;

        /// <summary>
        /// Result values
        /// </summary>
        public Dictionary<PsrMultiFactorField, string> _resultValues = new Dictionary<PsrMultiFactorField, string>();
        #endregion

        #region general methods
        /// <summary>
        /// Deserialization handler used to assign values to some internal objects after the
        /// serialized object is deserialized
        /// </summary>
        /// <param name="ctx"></param>
        [OnDeserializing]
        private void OnDeserialisation(StreamingContext ctx)
        {
            // This runs before the fields are filled, so the lock exists by the time anything uses
            // the indexer or SetFieldValue.
            _lockToken = new object();
        }
        #endregion
    
        #region indexer
        /// <summary>
        /// Indexer to get and set result value fields.
        /// </summary>
        /// <param name="key"> key to address the value</param>
        /// <returns> The value of the field</returns>
        public string this[PsrMultiFactorField key]
        {
            get
            {
                lock (_lockToken)
                {
                    // This throws KeyNotFoundException for a field the server did not send. It
                    // does not return null.
                    return _resultValues[key];
                }
            }
            set
            {
                SetFieldValue(key, value);
            }
        }
        #endregion

        #region SetFieldValue, GetEnumerator
        /// <summary>
        /// Set the value of a field only if it exists or is allowed (valid).
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="value">Value to set.</param>
        /// <exception cref="ArgumentException">Field does not exist or is invalid:  + field</exception>
        public void SetFieldValue(PsrMultiFactorField field, String value)
        {
            if (value == null)
            {
                // Null is rejected because every stored value is later converted to bytes and
                // Base64 during serialization.
                throw new ArgumentNullException(nameof(value));
            }

            lock (_lockToken)
            {
                // Only fields already sent by the server may be overwritten. The two follow-up
                // fields below are the only ones a client may add.
                if (!_resultValues.ContainsKey(field))
                {
                    if (field == PsrMultiFactorField.NewPinRequired || field == PsrMultiFactorField.NextOneTimeToken)
                    {
                        _resultValues.Add(field, value);
                    }
                    else
                    {
                        // The message text is in German and is kept as it stands.
                        throw new ArgumentException("Feld existiert nicht oder ist ungültig: " + field, nameof(field));
                    }
                }
                // This assignment also runs after the Add above; setting the same value twice is
                // harmless.
                _resultValues[field] = value;
            }
        }

        /// <summary>
        /// Allowes iterating over all set fields.
        /// </summary>
        /// <returns> An <see cref="IEnumerator{T}" /> to iterate over all set fields.</returns>
        public IEnumerator<PsrMultiFactorField> GetEnumerator()
        {
            lock (_lockToken)
            {
                // The keys are copied under the lock, so iterating later does not hold the lock
                // and is not disturbed by concurrent changes.
                return _resultValues.Keys.ToList().GetEnumerator();
            }
        }
        #endregion

        #region ToSerializationString()
        /// <summary>
        /// Serialize the AuthOption object into a string
        /// </summary>
        /// <returns> The serialized object <see cref="System.String"/>.</returns>
        public string ToSerializationString()
        {
            // Layout before the outer encoding: "|" + b64(guid) + ";" + b64(session or empty) +
            // ";" + "id,b64(value)" pairs joined by ",". For example, fields 2 and 5 give
            // "...;2,QQ==,5,Qg==". Pairs and their parts share the same separator, so a reader
            // splits by position.
            var returnValue = new StringBuilder();

            /*
            * Main Seperator
            */
            returnValue.Append("|");

            /*
            * Guid; value
            */
            returnValue.Append(Convert.ToBase64String(GuId.ToByteArray()));
            // A literal ';' is written even though GuidsSeperatorChar holds the same character.
            returnValue.Append(';');
            // A blank or whitespace session id is sent as an empty segment, so the following ';'
            // still lands in the same place.
            returnValue.Append(string.IsNullOrWhiteSpace(_tokenSessionId)
                ? string.Empty
                : Convert.ToBase64String(_tokenSessionId.GetBytes()));
            returnValue.Append(';');

            /*
            * If the are more properties than the seperators needs to be included
            */
            lock (_lockToken)
            {
                var seperatorToken = string.Empty;
                // Fields are sorted by their numeric value, so the output is the same regardless
                // of the order they were inserted.
                foreach (var item in _resultValues.Keys.OrderBy(f => (int) f))
                {
                    // LogonAction is never sent in this string, even when it is set.
                    if (item == PsrMultiFactorField.LogonAction)
                        continue;

                    // The separator is empty before the first pair and "," after it, so no leading
                    // comma is written.
                    returnValue.Append(seperatorToken + (int) item);
                    returnValue.Append(',');
                    returnValue.Append(Convert.ToBase64String(_resultValues[item].GetBytes()));

                    seperatorToken = ",";
                }
            }

            /*
            * all values needs to be send in base64 so we don't have to deal with a lot of special characters
            */
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(returnValue.ToString()));
        }
        #endregion
    }
}
