namespace Renvetra.Gems.Models.Voucher.Dashboard
{
    /// <summary>
    /// Revenue figures for a summary; both are doubles, matching the double item price they come
    /// from.
    /// </summary>
    public class RevenueModel
    {
        /// <summary>
        /// Statistic: Transaction revenue total.
        /// </summary>
        public double Total { get; set; }

        /// <summary>
        /// Statistic: Transaction revenue average.
        /// </summary>
        public double Average { get; set; }
    }
}
