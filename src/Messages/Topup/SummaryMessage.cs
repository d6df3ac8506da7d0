/*
 * Top-up summary query by game and date range with an optional PartnerId, and it does not inherit
 * BasicMessage.
 */
using System;

namespace Renvetra.Gems.Messages.Topup
{
    public class SummaryMessage
    {
        public string GameId { get; set; }
        public int? PartnerId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

    }
}
