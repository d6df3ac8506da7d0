/*
 * Google Play purchase check request with the package and product identifiers, the purchase data
 * and its signature.
 */
using Renvetra.Gems.Messages.Base;

namespace Renvetra.Gems.Messages.IAP
{
    public class GooglePurchaseMessage : BasicMessage
    {
        public string PackageName { get; set; }
        public string ProductId { get; set; }
        public string PurchaseData { get; set; }
        public string Signature { get; set; }
    }
}
