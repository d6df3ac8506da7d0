/*
 * Result of an admin getone call, wrapping a single record; Data is marked Required.
 */
using Renvetra.Gems.Models.Base;
using Renvetra.Gems.Responses.Base;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Responses.Base.Admin
{
    public class AdminResponse<T> : BasicResponse where T : BaseModel
    {
        [Required]
        public T Data { get; set; }
    }
}
