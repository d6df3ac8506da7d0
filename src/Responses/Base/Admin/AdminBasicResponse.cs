/*
 * Result of admin create, update and delete calls: a record id and a status flag.
 */
using Renvetra.Gems.Responses.Base;
using System.ComponentModel.DataAnnotations;

namespace Renvetra.Gems.Responses.Base.Admin
{
    public class AdminBasicResponse:BasicResponse
    {
        public long Id { get; set; }

        public bool Status { get; set; }
    }
}
