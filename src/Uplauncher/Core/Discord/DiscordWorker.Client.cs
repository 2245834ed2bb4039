using DiscordRPC;

namespace ObroNo.Uplauncher.Core.Discord
{
    internal partial class DiscordWorker
    {
        /// <summary>
        /// Null until OnStart connects.
        /// </summary>
        private static DiscordRpcClient _client;
    }
}
