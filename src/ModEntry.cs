/*
 * Reads and validates the config on load and logs any warning, then registers the frame asset
 * editor once the game has launched.
 */
using StardewModdingAPI;
using StardewModdingAPI.Events;

namespace FantasticFrames
{
    /// <summary>The mod entry point.</summary>
    public class ModEntry : Mod
    {
        private ModConfig modConfig;
        private IModHelper modHelper;

        public override void Entry(IModHelper helper)
        {
            this.modHelper = helper;
            this.modConfig = helper.ReadConfig<ModConfig>();

            string warningMessage = modConfig.Validate();
            if (!string.IsNullOrEmpty(warningMessage))
            {
                this.Monitor.Log(warningMessage, LogLevel.Warn);
            }

            helper.Events.GameLoop.GameLaunched += this.OnGameLaunched;
        }

        private void OnGameLaunched(object sender, GameLaunchedEventArgs e)
        {
            // The editor receives the validated frame id, so 0 here still means a random frame
            // chosen in its constructor.
            this.Helper.Content.AssetEditors.Add(new FantasticFramesAsset(this.Helper, this.modConfig.FantasticFrameId));
        }
    }
}
