/*
 * Identifier and create and update timestamps shared by the stored models.
 */
using System;

namespace Renvetra.Gems.Models.Base
{
    public class BaseModel
    {
        public long ID { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
