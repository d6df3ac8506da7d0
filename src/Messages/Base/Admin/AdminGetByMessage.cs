/*
 * Admin query that adds a required model instance, WhereFields, to the paging and sorting options.
 */
using Renvetra.Gems.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Messages.Base.Admin
{
    public class AdminGetByMessage<T> : AdminGetMessage where T : BaseModel
    {
        [Required]
        public T WhereFields { get; set; }
    }
}
