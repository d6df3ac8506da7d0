/*
 * Result of admin get and getby calls: a long Total and the returned records in Data, which starts
 * as an empty list.
 */
using Renvetra.Gems.Models.Base;
using Renvetra.Gems.Responses.Base;
using Renvetra.Gems.Responses.Base.Admin;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Responses.Base.Admin
{
    public class AdminGetResponse<T> : BasicResponse where T : BaseModel
    {
        public long Total { get; set; }

        public List<T> Data { get; set; } = new List<T>();
    }
}
