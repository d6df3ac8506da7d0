/*
 * Response to a player's voucher history request: one entry per claim with the voucher's name,
 * code, type as an int, data and claim time; the list starts empty rather than null.
 */
using Renvetra.Gems.Responses.Base;
using System;
using System.Collections.Generic;

namespace Renvetra.Gems.Responses.Voucher
{
    public class GetHistoryResponse : BasicResponse
    {
        public List<VoucherClaimHistoryData> Histories { get; set; } = new List<VoucherClaimHistoryData>();
    }

    public class VoucherClaimHistoryData
    {
        public string Name { get; set; }
        public string Code { get; set; }     
        public int Type { get; set; }      
        public string Data { get; set; }
        public DateTime ClaimedDt { get; set; }
    }
}
