/*
 * Describes one purchasable game item record, managed through the top-up game item admin client,
 * with its price and a live flag.
 */
using Renvetra.Gems.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Models.Topup
{
    public class GameItemModel : BaseModel
    {  
        public string Name { get; set; }
       
        public string ItemId { get; set; }
       
        public string GameId { get; set; }

        public string ItemData { get; set; }

        /// <summary>
        /// Limits the currency code to at most three characters.
        /// </summary>
        [MaxLength(3)]
        public string Currency { get; set; }

        public double Price { get; set; }

        public bool IsLive { get; set; }
    }
}
