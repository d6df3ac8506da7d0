/*
 * Result of a voucher claim; VoucherData defaults to an empty string, not null.
 */
using Renvetra.Gems.Responses.Base;

namespace Renvetra.Gems.Responses.Voucher
{
    public class SubmitClaimResponse : BasicResponse
    {
        public string VoucherData { get; set; } = "";
    }
}
