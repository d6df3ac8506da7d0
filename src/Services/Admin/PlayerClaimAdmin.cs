using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services.Admin
{
    /// <summary>
    /// Administrator API for voucher's player claim data.
    /// </summary>
    public class PlayerClaimAdmin : BaseAdmin<PlayerClaimModel>
    {
        /// <summary>
        /// Kept alongside the copy passed to the base class; no member in this class reads it, so
        /// the base class alone drives the requests.
        /// </summary>
        private readonly Configurations _config;

        /// <summary>
        /// Administrator API for voucher's player claim data.
        /// </summary>
        /// <param name="config"></param>
        public PlayerClaimAdmin(Configurations config) : base(ServerAPIUrl.VoucherServer + ServerAPIUrl.PlayerClaimAdmin, config)
        {
            // The endpoint is the voucher server address joined to the player claim path, so both
            // must agree on slashes.
            _config = config;
        }
    }
}
