/*
 * Game id, key and API version read by every request; Gemstone overwrites these placeholder
 * defaults.
 */
namespace Renvetra.Gems.Utils
{
    public class Configurations
    {
        public string GameId { get; set; } = "-1";
        public string GameKey { get; set; } = "-1";
        public string APIVersion { get; set; } = "0.0";
    }
}
