/*
 * Holds a dashboard count of all transactions and of successful ones.
 */
namespace Renvetra.Gems.Models.Topup.Dashboard
{
    public class TransactionModel
    {
        public int Total { get; set; }
        public int TotalSuccess { get; set; }
    }
}
