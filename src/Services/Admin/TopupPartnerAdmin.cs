/*
 * Admin client for top-up partners: the generic admin base bound to the top-up server's partner
 * admin URL, adding no calls of its own.
 */
using Renvetra.Gems.Messages.Base.Admin;
using Renvetra.Gems.Models.Topup;
using Renvetra.Gems.Responses.Base.Admin;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services.Admin
{
    public class TopupPartnerAdmin : BaseAdmin<PartnerModel>
    {
        private readonly Configurations _config;

        public TopupPartnerAdmin(Configurations config) : base(ServerAPIUrl.TopupServer + ServerAPIUrl.TopupPartnerAdmin, config)
        {
            _config = config;
        }
    }
}
