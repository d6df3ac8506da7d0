using Renvetra.Gems.Models.Base;

namespace Renvetra.Gems.Models.Voucher
{
    /// <summary>
    /// Voucher transaction record; PartnerId and VoucherId are nullable, so a transaction may lack
    /// either, while Status is a byte whose values are set elsewhere.
    /// </summary>
    public class TransactionModel : BaseModel
    {
        /// <summary>
        /// Reference for voucher's transaction id from partner.
        /// </summary>
        public string ReferenceId { get; set; }

        /// <summary>
        /// Voucher's transaction id.
        /// </summary>
        public string TransactionId { get; set; }

        /// <summary>
        /// Voucher's partner id.
        /// </summary>
        public int? PartnerId { get; set; }

        /// <summary>
        /// Voucher's game item id.
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// Voucher's media content id.
        /// </summary>
        public long? VoucherId { get; set; }

        /// <summary>
        /// Voucher's transaction status.
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// Voucher's transaction log message for pending response.
        /// </summary>
        public string LogMessage { get; set; }
    }
}
