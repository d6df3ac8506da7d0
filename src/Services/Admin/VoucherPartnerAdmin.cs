using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services.Admin
{
    /// <summary>
    /// Administrator API for voucher's partner data.
    /// </summary>
    public class VoucherPartnerAdmin : BaseAdmin<PartnerModel>
    {
        /// <summary>
        /// Kept alongside the copy passed to the base class; no member in this class reads it, so
        /// requests rely on the base class.
        /// </summary>
        private readonly Configurations _config;

        /// <summary>
        /// Administrator API for voucher's partner data.
        /// </summary>
        /// <param name="config"></param>
        public VoucherPartnerAdmin(Configurations config) : base(ServerAPIUrl.VoucherServer + ServerAPIUrl.VoucherPartnerAdmin, config)
        {
            // The endpoint is the voucher server address joined to the partner path, so both must
            // agree on slashes.
            _config = config;
        }
    }
}
