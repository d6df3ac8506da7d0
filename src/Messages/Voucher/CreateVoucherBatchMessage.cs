/*
 * Request to create several vouchers at once, all sharing the StartDt to ExpiredDt validity
 * window.
 */
using Renvetra.Gems.Messages.Base;
using System.Collections.Generic;

namespace Renvetra.Gems.Messages.Voucher
{
    public class CreateVoucherBatchMessage : BasicMessage
    {
        public List<VoucherBatchMessage> VoucherBatch { get; set; }
        public System.DateTime StartDt { get; set; }
        public System.DateTime ExpiredDt { get; set; }
    }

    public class VoucherBatchMessage
    {
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Redeem limit for this entry, held as a 64-bit count.
        /// </summary>
        public long RedeemLimit { get; set; }
        public string Data { get; set; }
    }
}
