/*
 * Names a password template by its ID, which HubCredential copies.
 */
using System;

namespace Daldevel.Hub.Interoperability.Common
{
    public class AssetPasswordTemplateSummary
    {
        public Guid ID { get; set; }
    }
}
