/*
 * Voucher record handled by the voucher admin client: a code for a game, with data, a start and
 * expiry time, a type and a status.
 */
using Renvetra.Gems.Models.Base;
using System;

namespace Renvetra.Gems.Models.Voucher
{
    public class GameVoucher : BaseModel
    {
        public string GameID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Data { get; set; }
        public DateTime StartDt { get; set; }
        public DateTime ExpiredDt { get; set; }
        public VoucherType Type { get; set; }
        /// <summary>
        /// Defaults to one redemption when not set.
        /// </summary>
        public long RedeemLimit { get; set; } = 1;
        public VoucherStatus Status { get; set; }
    }
}
