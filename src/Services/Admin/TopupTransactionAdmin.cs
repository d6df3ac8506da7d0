/*
 * Admin client for top-up transactions: the generic admin base bound to the top-up server's
 * transaction admin URL, adding no calls of its own.
 */
using Renvetra.Gems.Messages.Base.Admin;
using Renvetra.Gems.Models.Topup;
using Renvetra.Gems.Responses.Base.Admin;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services.Admin
{
    public class TopupTransactionAdmin : BaseAdmin<TransactionModel>
    {
        private readonly Configurations _config;
        public TopupTransactionAdmin(Configurations config) : base(ServerAPIUrl.TopupServer + ServerAPIUrl.TopupTransactionAdmin, config)
        {
            _config = config;
        }
    }
}
