/*
 * Top-up partner record, managed by the partner admin client, holding a numeric partner id, a
 * name, an IP address and a key.
 */
using Renvetra.Gems.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Models.Topup
{
    public class PartnerModel :BaseModel
    {
        public int PartnerId { get; set; }

        public string Name { get; set; }
    
        public string PartnerIpAddress { get; set; }

        public string SecretKey { get; set; }
    }
}
