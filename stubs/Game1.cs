// A plain stand-in for the game and SMAPI's event arguments.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StardewValley
{
    public class Game1 : Game
    {
        public static Random random = new();
        public static GraphicsDevice Device = new Game1().GraphicsDevice;

        private Game1()
        {
            ((IGraphicsDeviceManager)new GraphicsDeviceManager(this)).CreateDevice();
        }
    }
}

namespace StardewModdingAPI.Events
{
    public class GameLaunchedEventArgs : EventArgs
    {
    }
}
