/*
 * Response for one currency: its alias with a standard and a premium value.
 */
using Renvetra.Gems.Responses.Base;

namespace Renvetra.Gems.Responses.Currency
{
    public class CurrencyValueResponse : BasicResponse
    {
        public string Alias { get; set; }
        public double StandardValue { get; set; }
        public double PremiumValue { get; set; }
    }
}
