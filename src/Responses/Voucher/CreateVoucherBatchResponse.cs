/*
 * Response to a voucher batch creation: one entry per created voucher with its id, name, game,
 * code, redeem limit, data and validity dates; the list starts empty rather than null.
 */
using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Responses.Base;
using System;
using System.Collections.Generic;

namespace Renvetra.Gems.Responses.Voucher
{
    public class CreateVoucherBatchResponse : BasicResponse
    {
        public List<CreatedVoucher> CreatedVouchers { get; set; } = new List<CreatedVoucher>();
    }

    public class CreatedVoucher
    {
        public long VoucherId { get; set; }
        public string Name { get; set; }
        public string GameId { get; set; }
        public string Code { get; set; }


        public long RedeemLimit { get; set; }        


        public string Data { get; set; }


        public DateTime StartDt { get; set; }
        public DateTime ExpiredDt { get; set; }

    }
}
