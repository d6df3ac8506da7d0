/*
 * Request for the last NLastTransaction transactions of the currency identified by Alias.
 */
using Renvetra.Gems.Messages.Base;

namespace Renvetra.Gems.Messages.Currency
{
    public class GetTransactionByLastEntry : BasicMessage
    {
        public string Alias { get; set; }
        public int NLastTransaction { get; set; }
    }
}
