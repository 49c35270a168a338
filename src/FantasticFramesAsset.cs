/*
 * Patches one frame from the mod's sprite grid over a fixed 115×97 region of the game's cursors
 * sheet whenever the content pipeline loads that sheet.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StardewModdingAPI;
using StardewValley;

namespace FantasticFrames
{
    public class FantasticFramesAsset : IAssetEditor
    {
        private IModHelper modHelper;
        private ushort FrameId { get; set; }
        private Texture2D TrainWhistleTexture { get; set; }

        public FantasticFramesAsset(IModHelper helper, ushort frameId)
        {
            this.modHelper = helper;

            // Zero means unset, so one index from 0 to 15 is chosen at random per instance.
            if (frameId == 0)
                frameId = (ushort)Game1.random.Next(16);

            this.FrameId = frameId;
        }

        public bool CanEdit<T>(IAssetInfo asset)
        {
            return asset.AssetNameEquals(@"LooseSprites\cursors");
        }

        public void Edit<T>(IAssetData asset)
        {
            if (asset.AssetNameEquals(@"LooseSprites\cursors"))
            {
                // The grid has four cells per row, each 115×97 plus a 1-pixel gap, so FrameId 6
                // gives row 1, column 2 and origin (232, 98).
                int yMultiply = FrameId / 4;
                int xMultiply = FrameId - yMultiply * 4;
                int xShift = xMultiply * (115 + 1);
                int yShift = yMultiply * (97 + 1);

                Texture2D frame = modHelper.Content.Load<Texture2D>(@"assets/FantasticFrames.png");
                asset.AsImage().PatchImage(frame, new Rectangle(xShift, yShift, 115, 97), new Rectangle(583, 411, 115, 97));
            }
        }
    }
}
