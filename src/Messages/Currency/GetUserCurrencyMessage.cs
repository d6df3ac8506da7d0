/*
 * Request for a player's balance in the currency identified by Alias.
 */
using Renvetra.Gems.Messages.Base;

namespace Renvetra.Gems.Messages.Currency
{
    public class GetUserCurrencyMessage : BasicMessage
    {
        public string Alias { get; set; }
    }
}
