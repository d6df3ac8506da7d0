using Renvetra.Gems.Models.Base;

namespace Renvetra.Gems.Models.Voucher
{
    /// <summary>
    /// Partner record; PartnerId is the int that transactions and summary filters refer to, and
    /// SecretKey is its Basic authentication credential.
    /// </summary>
    public class PartnerModel : BaseModel
    {
        /// <summary>
        /// Voucher's partner id.
        /// A partner can only have one secret key.
        /// </summary>
        public int PartnerId { get; set; }

        /// <summary>
        /// Voucher's partner name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Voucher's partner secret key for HTTP Basic authentication.
        /// </summary>
        public string SecretKey { get; set; }
    }
}
