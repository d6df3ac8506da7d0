/*
 * Per-player, per-game record of a miss count, when the last miss happened and until when the
 * player is banned.
 */
using Renvetra.Gems.Models.Base;
using System;

namespace Renvetra.Gems.Models.Voucher
{
    public class PlayerBanModel : BaseModel
    {
        public string PlayerId { get; set; }
        public string GameId { get; set; }
        public int MissedCount { get; set; }
        public DateTime DateLastMissed { get; set; }
        public DateTime BannedUntil { get; set; }
    }
}
