/*
 * Request by a player to claim the voucher with the given code.
 */
using Renvetra.Gems.Messages.Base;

namespace Renvetra.Gems.Messages.Voucher
{
    public class SubmitClaimMessage : BasicMessage
    {
        public string VoucherCode { get; set; }
    }
}
