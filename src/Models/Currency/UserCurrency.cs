/*
 * Stored per-player currency balances, split into premium and standard values, along with their
 * transaction records.
 */
using Renvetra.Gems.Models.Base;
using System;

namespace Renvetra.Gems.Models.Currency
{
    public class UserCurrencyModel : BaseModel
    {
        public string PlayerId { get; set; }
        public string Alias { get; set; }
        public long PremiumValue { get; set; }
        public long StandardValue { get; set; }
    }

    public class UserTransactionModel : BaseModel
    {
        /// <summary>
        /// Holds the ID of the UserCurrencyModel that this transaction belongs to.
        /// </summary>
        public long UserCurrencyId { get; set; }
        public long RegularTransactionValue { get; set; }
        public long PremiumTransactionValue { get; set; }
        public DateTime TransactionDate { get; set; }
    }
}
