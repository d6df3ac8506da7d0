/*
 * Top-up transaction record, listed and edited through the top-up transaction admin client; it
 * ties a transaction id and the partner's own transaction id and numeric partner id to a game
 * item, item data and player information.
 */
using System.ComponentModel.DataAnnotations;
using Renvetra.Gems.Models.Base;

namespace Renvetra.Gems.Models.Topup
{
    public class TransactionModel :BaseModel
    {    
        public string TransactionId { get; set; }
      
        public string PartnerTransactionId { get; set; }
       
        public int PartnerId { get; set; }
       
        public string ItemId { get; set; }
     
        public string ItemData { get; set; }
   
        public string GameId { get; set; }

        public string UserInformation { get; set; }

        public string LogMessage { get; set; }

        public byte Status { get; set; }
    }
}
