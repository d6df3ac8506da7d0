/*
 * Response listing currencies, each as an alias with a standard and a premium value held as
 * doubles.
 */
using System.Collections.Generic;
using Renvetra.Gems.Responses.Base;

namespace Renvetra.Gems.Responses.Currency
{
    public class CurrencyValueListResponse : BasicResponse
    {
		public List<CurrencyValueData> CurrencyList { get; set; }
    }

	public class CurrencyValueData
	{
		public string Alias { get; set; }
		public double StandardValue { get; set; }
		public double PremiumValue { get; set; }
	}
}
