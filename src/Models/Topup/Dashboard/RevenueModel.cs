/*
 * Holds a dashboard revenue total and average as Double values.
 */
using System;

namespace Renvetra.Gems.Models.Topup.Dashboard
{
    public class RevenueModel
    {
        public Double Total { get; set; }
        public Double Average { get; set; }
    }
}
