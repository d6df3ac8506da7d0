/*
 * Response carrying a list of news entries with their pin, feature, label and date settings.
 */
using Renvetra.Gems.Responses.Base;
using Renvetra.Gems.Responses.News.Data;
using System.Collections.Generic;

namespace Renvetra.Gems.Reponses.News
{
    public class NewsContentResponse : BasicResponse
    {
        public List<NewsReponseData> NewsList { get; set; }
    }
}
