using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services.Admin
{
    /// <summary>
    /// Administrator API for voucher's game item data.
    /// </summary>
    public class VoucherGameItemAdmin : BaseAdmin<GameItemModel>
    {
        /// <summary>
        /// Kept alongside the copy passed to the base class; no member in this class reads it, so
        /// requests rely on the base class.
        /// </summary>
        private readonly Configurations _config;

        /// <summary>
        /// Administrator API for voucher's game item data.
        /// </summary>
        /// <param name="config"></param>
        public VoucherGameItemAdmin(Configurations config) : base(ServerAPIUrl.VoucherServer + ServerAPIUrl.VoucherGameItemAdmin, config)
        {
            // The endpoint is the voucher server address joined to the game item path, so both
            // must agree on slashes.
            _config = config;
        }
    }
}
