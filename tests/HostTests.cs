/*
 * Runs the stub host end to end: Launch writes config.json with a frame id to the working
 * directory, ModHelper.Main loads the mod from there and saves the patched Cursors sheet to
 * cursors.png, and the 115×97 block at (583, 411) is read back. Each test compares that block with
 * a cell of assets/FantasticFrames.png.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StardewModdingAPI;
using StardewValley;
using Xunit;

namespace FantasticFrames.Tests;

public class HostTests
{
    private static Color[] Pixels(string file, int x, int y)
    {
        Color[] pixels = new Color[115 * 97];
        Texture2D.FromFile(Game1.Device, file).GetData(0, new Rectangle(x, y, 115, 97), pixels, 0, pixels.Length);
        return pixels;
    }

    private static Color[] Launch(int frameId)
    {
        File.WriteAllText("config.json", $"{{\"FantasticFrameId\": {frameId}}}");
        ModHelper.Main(new[] { ".", "cursors.png" });
        return Pixels("cursors.png", 583, 411);
    }

    /// <summary>
    /// Cells lie four to a row on a 116×98 stride, so id 6 reads at (232, 98) and id 16 at (0,
    /// 392).
    /// </summary>
    private static Color[] Cell(int id) => Pixels("assets/FantasticFrames.png", id % 4 * 116, id / 4 * 98);

    [Theory]
    [InlineData(6)]
    [InlineData(16)]
    public void ValidIdPatchesThatCell(int frameId)
    {
        Assert.Equal(Cell(frameId), Launch(frameId));
    }

    [Fact]
    public void IdOver16WarnsAndPatchesARandomCell()
    {
        StringWriter console = new();
        Console.SetOut(console);
        Color[] patched = Launch(20);
        Assert.Contains("[Fantastic Frames] Warn: Invalid frame Id (20)", console.ToString());
        Assert.Contains(Enumerable.Range(0, 16), id => Cell(id).SequenceEqual(patched));
    }
}
