/*
 * Admin request carrying one required model instance of type T alongside the common request
 * fields.
 */
using Renvetra.Gems.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Messages.Base.Admin
{
    public class AdminMessage<T> : BasicMessage where T : BaseModel
    {
        [Required]
        public T Data { get; set; }
    }
}
