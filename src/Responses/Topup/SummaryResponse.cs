/*
 * Dashboard summary response combining the transaction count and revenue figure models.
 */
using Renvetra.Gems.Models.Topup.Dashboard;
using Renvetra.Gems.Responses.Base;

namespace Renvetra.Gems.Responses.Topup
{
    public class SummaryResponse :BasicResponse
    {
        public TransactionModel Transaction { get; set; }
        public RevenueModel Revenue { get; set; }
    }
}
