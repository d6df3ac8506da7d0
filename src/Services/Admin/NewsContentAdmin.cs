/*
 * Two admin clients for news, one for content records and one for model records, each only binding
 * the generic admin base to the news server URL plus its own admin path. Both are marked obsolete;
 * all their CRUD, paging and search calls come from the base class, and neither adds a call of its
 * own.
 */
using Renvetra.Gems.Messages.Base.Admin;
using Renvetra.Gems.Models.News;
using Renvetra.Gems.Responses.Base.Admin;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;
using System;

namespace Renvetra.Gems.Services.Admin
{
    /// <summary>
    /// Provide CRUD operation for News Content Maintenance
    /// </summary>
    [Obsolete("Use Renvetra Platform (topaz) news instead")]
    public class NewsContentAdmin : BaseAdmin<NewsContent>
    {
        private readonly Configurations _configurations;
        public NewsContentAdmin(Configurations config) : base(ServerAPIUrl.NewsServer + ServerAPIUrl.NewsAdminContent, config)
        {
            _configurations = config;
        }
    }
    /// <summary>
    /// Provide CRUD Operation to Model Maintenance
    /// </summary>
    [Obsolete("Use Renvetra Platform (topaz) news instead")]
    public class NewsModelAdmin : BaseAdmin<NewsModel>
    {
        private readonly Configurations _config;
        public NewsModelAdmin(Configurations config) : base(ServerAPIUrl.NewsServer + ServerAPIUrl.NewsAdminModel, config)
        {
            _config = config;
        }

    }
}
