using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services.Admin
{
    /// <summary>
    /// Administrator API for voucher's transaction data.
    /// </summary>
    public class VoucherTransactionAdmin : BaseAdmin<TransactionModel>
    {
        /// <summary>
        /// Kept alongside the copy passed to the base class; no member in this class reads it, so
        /// requests rely on the base class.
        /// </summary>
        private readonly Configurations _config;

        /// <summary>
        /// Administrator API for voucher's transaction data.
        /// </summary>
        /// <param name="config"></param>
        public VoucherTransactionAdmin(Configurations config) : base(ServerAPIUrl.VoucherServer + ServerAPIUrl.VoucherTransactionAdmin, config)
        {
            // The endpoint is the voucher server address joined to the transaction path, so both
            // must agree on slashes.
            _config = config;
        }
    }
}
