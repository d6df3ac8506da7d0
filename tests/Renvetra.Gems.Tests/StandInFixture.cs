using System;
using Microsoft.AspNetCore.Builder;
using Renvetra.Gems.Stubs;
using Xunit;

namespace Renvetra.Gems.Tests
{
    /// <summary>
    /// Starts the stand-in servers once in this process. Every test class is in its collection,
    /// so tests run one at a time: ServerAPIUrl, which Gemstone sets, is process-wide.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public const string GameId = "game-1";
        public const string GameKey = "key-1";

        private readonly WebApplication _app = StandInServer.Start(GameId, GameKey);

        public static Gemstone Connect()
        {
            return new Gemstone(GameId, GameKey, "1.0", Gemstone.Environment.Development);
        }

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}
