/*
 * Admin client for top-up game items: the generic admin base bound to the top-up server's game
 * item admin URL, adding no calls of its own.
 */
using Renvetra.Gems.Messages.Base.Admin;
using Renvetra.Gems.Models.Topup;
using System.Net.Http;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Responses.Base.Admin;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services.Admin
{
    public class TopupGameItemAdmin : BaseAdmin<GameItemModel>
    {
        private readonly Configurations _config;
        public TopupGameItemAdmin(Configurations config) : base(ServerAPIUrl.TopupServer + ServerAPIUrl.TopupGameItemAdmin, config)
        {
            _config = config;
        }
    }

}
