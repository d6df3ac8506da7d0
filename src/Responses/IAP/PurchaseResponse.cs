/*
 * Purchase check result: whether it is valid, and a transaction id.
 */
using Renvetra.Gems.Responses.Base;

namespace Renvetra.Gems.Responses.IAP
{
    public class PurchaseResponse : BasicResponse
    {
        public bool IsValid { get; set; }
        public string TransactionId { get; set; }
    }
}
