/*
 * Records that a player claimed a voucher, by voucher id, and when the claim was made.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Renvetra.Gems.Models.Base;

namespace Renvetra.Gems.Models.Voucher
{
    public class PlayerClaimModel : BaseModel
    {       
        public string PlayerId { get; set; }
        public long VoucherId { get; set; }     
        public DateTime ClaimedDt { get; set; }
    }
}
