/*
 * Admin client for user currency records: the generic admin base bound to the currency server's
 * admin URL, so every paging, search and record call is inherited. It is marked obsolete, so each
 * use of it is flagged when building.
 */
using Renvetra.Gems.Messages.Base.Admin;
using Renvetra.Gems.Models.Currency;
using Renvetra.Gems.Responses.Base.Admin;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;
using System;

namespace Renvetra.Gems.Services.Admin
{
    [Obsolete("Will be dropped, no longer maintained")]
    public class CurrencyAdmin : BaseAdmin<UserCurrencyModel>
    {
        private readonly Configurations _config;
        private readonly HttpRequest _httpRequest;

        public CurrencyAdmin(Configurations config) : base(ServerAPIUrl.CurrencyServer + ServerAPIUrl.CurrencyAdmin, config)
        {
            _config = config;
            _httpRequest = new HttpRequest(config);
        }
    }
}
