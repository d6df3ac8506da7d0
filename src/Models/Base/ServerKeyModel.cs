/*
 * Stored server key for a game, keyed by GameID.
 */
namespace Renvetra.Gems.Models.Base
{
    public class ServerKeyModel : BaseModel
    {
        public string GameID { get; set; }
        public string ServerKey { get; set; }
    }
}
