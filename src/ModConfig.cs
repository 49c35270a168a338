/*
 * Holds user settings read from the config file; Validate resets an out-of-range frame id to 0 and
 * returns warning text, which is empty when nothing changed.
 */
namespace FantasticFrames
{
    public class ModConfig
    {
        public ushort FantasticFrameId = 0;
        public bool ShowDebug = false;

        public string Validate()
        {
            string message = string.Empty;

            if (this.FantasticFrameId < 0 || this.FantasticFrameId > 16)
            {
                message += $"Invalid frame Id ({this.FantasticFrameId}) for Fantastic Frames!  Defaulting to 0.\n";
                this.FantasticFrameId = 0;
            }

            return message;
        }
    }
}
