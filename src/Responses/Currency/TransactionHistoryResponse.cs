/*
 * Response carrying a list of currency user transaction models as a transaction history.
 */
using System.Collections.Generic;
using Renvetra.Gems.Models.Currency;
using Renvetra.Gems.Responses.Base;

namespace Renvetra.Gems.Responses.Currency
{
    public class TransactionHistoryResponse : BasicResponse
    {
        public List<UserTransactionModel> TransactionList { get; set; }
    }
}
