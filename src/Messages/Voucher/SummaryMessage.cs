/*
 * Holds a game id, an optional partner id, and a start and end date.
 */
using System;

namespace Renvetra.Gems.Messages.Voucher
{
    public class SummaryMessage
    {
        public string GameId { get; set; }
        public int? PartnerId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
