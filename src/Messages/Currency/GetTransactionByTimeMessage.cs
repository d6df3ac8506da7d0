/*
 * Request for the transactions of one currency, identified by Alias, between StartDate and
 * EndDate.
 */
using Renvetra.Gems.Messages.Base;
using System;

namespace Renvetra.Gems.Messages.Currency
{
    public class GetTransactionByTimeMessage : BasicMessage
    {
        public string Alias { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
