// A plain stand-in for SMAPI: what the mod calls, and a host for the mod.
using System.Reflection;
using System.Text.Json;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StardewModdingAPI.Events;
using StardewValley;

namespace StardewModdingAPI;

public enum LogLevel
{
    Warn
}

public interface IAssetInfo
{
    bool AssetNameEquals(string name);
}

public interface IAssetData : IAssetInfo
{
    AssetData AsImage();
}

public interface IAssetEditor
{
    bool CanEdit<T>(IAssetInfo asset);
    void Edit<T>(IAssetData asset);
}

public interface IModHelper
{
    ModHelper Events { get; }
    ModHelper Content { get; }
    T ReadConfig<T>() where T : new();
}

public abstract class Mod
{
    public ModHelper Helper { get; internal set; }
    /// <summary>
    /// Monitor is the helper itself, so Log lives there; in SMAPI it is a separate IMonitor.
    /// </summary>
    public ModHelper Monitor => this.Helper;

    public abstract void Entry(IModHelper helper);
}

public class AssetData(string assetName, Texture2D texture) : IAssetData
{
    /// <summary>
    /// Only letter case is ignored here; SMAPI also normalizes path separators when comparing asset
    /// names.
    /// </summary>
    public bool AssetNameEquals(string name) => assetName.Equals(name, StringComparison.OrdinalIgnoreCase);

    public AssetData AsImage() => this;

    public void PatchImage(Texture2D source, Rectangle sourceArea, Rectangle targetArea)
    {
        Color[] pixels = new Color[sourceArea.Width * sourceArea.Height];
        source.GetData(0, sourceArea, pixels, 0, pixels.Length);
        texture.SetData(0, targetArea, pixels, 0, pixels.Length);
    }
}

public class ModHelper(string folder, string name) : IModHelper
{
    public ModHelper Events => this;
    public ModHelper GameLoop => this;
    public ModHelper Content => this;
    public event EventHandler<GameLaunchedEventArgs> GameLaunched;
    public List<IAssetEditor> AssetEditors { get; } = new();

    public T ReadConfig<T>() where T : new()
    {
        string path = Path.Combine(folder, "config.json");
        // A missing config.json gives new T() without saving it, unlike SMAPI, which also writes
        // the defaults to disk.
        return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true }) : new T();
    }

    public T Load<T>(string key) => (T)(object)Texture2D.FromFile(Game1.Device, Path.Combine(folder, key));

    public void Log(string message, LogLevel level) => Console.WriteLine($"[{name}] {level}: {message}");

    public static void Main(string[] args)
    {
        Dictionary<string, string> manifest = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(args[0], "manifest.json")));
        Mod mod = (Mod)Activator.CreateInstance(Assembly.LoadFile(Path.GetFullPath(Path.Combine(args[0], manifest["EntryDll"]))).GetTypes().First(typeof(Mod).IsAssignableFrom));
        ModHelper helper = new(args[0], manifest["Name"]);
        mod.Helper = helper;
        mod.Entry(helper);
        helper.GameLaunched?.Invoke(mod, new());

        Texture2D sheet = Texture2D.FromFile(Game1.Device, AppContext.BaseDirectory + "Content/LooseSprites/Cursors.png");
        AssetData cursors = new(@"LooseSprites\Cursors", sheet);
        helper.AssetEditors.FindAll(editor => editor.CanEdit<Texture2D>(cursors)).ForEach(editor => editor.Edit<Texture2D>(cursors));
        using FileStream output = File.Create(args[1]);
        sheet.SaveAsPng(output, sheet.Width, sheet.Height);
    }
}
