using Renvetra.Gems.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Models.Voucher
{
    /// <summary>
    /// Purchasable game item; ItemId links player claims, and ExpireSeconds left null means no
    /// re-claim delay is given.
    /// </summary>
    public class GameItemModel : BaseModel
    {
        /// <summary>
        /// Voucher's game item name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Voucher's game item id, will be used as player claim reference.
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// Voucher's game id.
        /// </summary>
        public string GameId { get; set; }

        /// <summary>
        /// Voucher's game item data, stringify.
        /// Needed to show/hide certain view in game's page.
        /// </summary>
        public string ItemData { get; set; }

        /// <summary>
        /// Voucher's game item currency.
        /// </summary>
        [MaxLength(3)]
        public string Currency { get; set; }

        /// <summary>
        /// Voucher's game item price.
        /// </summary>
        public double Price { get; set; }

        /// <summary>
        /// Voucher's game item availibility.
        /// </summary>
        public bool IsLive { get; set; }

        /// <summary>
        /// Total seconds before voucher ready to re-claim after one's player claimed.
        /// </summary>
        public int? ExpireSeconds { get; set; }
    }
}
