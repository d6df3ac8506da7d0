/*
 * Request to change a currency, identified by Alias, by a signed Value, with IsPremium marking
 * premium currency.
 */
using Renvetra.Gems.Messages.Base;

namespace Renvetra.Gems.Messages.Currency
{
    public class ModifyUserCurrencyMessage : BasicMessage
    {
        public string Alias { get; set; }
        public long Value { get; set; }
        public bool IsPremium { get; set; }

    }
}
