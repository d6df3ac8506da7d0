/*
 * Paging, search and ordering options shared by admin list requests.
 */
namespace Renvetra.Gems.Messages.Base.Admin
{
    public class AdminGetMessage : BasicMessage
    {        
        public int Offset { get; set; }
        /// <summary>
        /// Defaults to one record when the caller sets no limit.
        /// </summary>
        public int Limit { get; set; } = 1;
        public string Search { get; set; }
        public string SearchByField { get; set; }
        public string OrderByField { get; set; }
        public string OrderAs { get; set; } = "asc";
    }
}
