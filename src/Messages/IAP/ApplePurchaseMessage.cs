/*
 * Apple in-app purchase receipt check request with the receipt data, the shared password and
 * whether to exclude old transactions.
 */
using Renvetra.Gems.Messages.Base;

namespace Renvetra.Gems.Messages.IAP
{
    public class ApplePurchaseMessage : BasicMessage
    {
        public string ReceiptData { get; set; }
        public string Password { get; set; }
		public bool ExcludeOldTransaction { get; set; }
    }
}
