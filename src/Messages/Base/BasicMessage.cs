/*
 * Player, game, request and checksum fields inherited by the request messages derived from this
 * class.
 */
namespace Renvetra.Gems.Messages.Base
{
    public class BasicMessage
    {
        public string PlayerID { get; set; }
        public string GameId { get; set; }
        public string RequestId { get; set; }
        public string Checksum { get; set; }
    }
}
