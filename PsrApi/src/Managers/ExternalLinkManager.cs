using System;
using static System.Convert;
using System.Text;
using PsrApi.Data;
using PsrApi.Data.Enums;
using PsrApi.Internals;



namespace PsrApi.Managers
{
    // ReSharper disable once InconsistentNaming
    public class ExternalLinkManager : BaseManager
    {
        internal ExternalLinkManager(PsrApi psrApi) : base(psrApi)
        {
        }
        
        /// <summary>
        /// Creates an external link (universal link referring to entities and detail views) which can be opened via a web browser
        /// or directly handed over to a receiving application.
        /// </summary>
        /// <param name="type">The topmost entity type (e.g. password)</param>
        /// <param name="id">The topmost entity type id (e.g. password id)</param>
        /// <param name="type2">The topmost entity type's parent (e.g. org unit of password)</param>
        /// <param name="id2">The topmost entity type's parent id (e.g. org unit id of password)</param>
        /// <returns></returns>
        public string GetExternalLink(PsrExternalLinkType type, Guid id, PsrExternalLinkType? type2 = null, Guid? id2 = null)
        {
            // The type is written as its numeric value and the id in short form, for example "1:"
            // followed by the encoded id.
            var value = $"{(short) type}:{ShortGuid.Encode(id)}";
            
            // The parent part is added only when both its type and id are given; either one alone
            // is ignored.
            if (type2.HasValue && id2 != null)
            {
                value = $"{value};{(short)type2.Value}:{ShortGuid.Encode((Guid)id2)}";
            }

            // The whole text is Base64-encoded so the separators ':' and ';' travel inside a
            // single link token.
            var base64 = ToBase64String(value.GetBytes());
            
            return $"ps8://{base64}";
        }
    }
}
