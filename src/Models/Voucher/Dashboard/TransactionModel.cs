namespace Renvetra.Gems.Models.Voucher.Dashboard
{
    /// <summary>
    /// Transaction counts for a summary; TotalSuccess is a part of Total, so it should not exceed
    /// it.
    /// </summary>
    public class TransactionModel
    {
        /// <summary>
        /// Statistic: Transaction total.
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// Statistic: Transaction total success.
        /// </summary>
        public int TotalSuccess { get; set; }
    }
}
