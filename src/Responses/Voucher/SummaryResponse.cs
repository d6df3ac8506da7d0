using Renvetra.Gems.Models.Voucher.Dashboard;
using Renvetra.Gems.Responses.Base;

namespace Renvetra.Gems.Responses.Voucher
{
    /// <summary>
    /// Dashboard summary; TransactionModel here is the Dashboard counts type, not the voucher
    /// transaction record of the same name.
    /// </summary>
    public class SummaryResponse : BasicResponse
    {
        /// <summary>
        /// Summary of transactions.
        /// </summary>
        public TransactionModel Transaction { get; set; }

        /// <summary>
        /// Summary of revenue.
        /// </summary>
        public RevenueModel Revenue { get; set; }
    }
}
