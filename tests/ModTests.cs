/*
 * Loads the mod the way the game does and checks what it changes. The tests check that two
 * OnModsInit calls leave one Load hook and one registered page, and that a room load takes its
 * palettes from the options or is left alone when disabled. They also check that the settings page
 * binds four options within range. Console output goes to a StringWriter, so log lines can be
 * asserted.
 */
using System;
using System.IO;
using System.Linq;
using Menu.Remix.MixedUI;
using Xunit;
using zallerio.ZeroPalette;

// Mod and Options hold static state: every test is in this one class, run one at a time after one load.
public class ModTests
{
    private static readonly StringWriter log = new();
    /// <summary>
    /// A field initializer runs before the static constructor and any test, so this holds the
    /// option defaults before LoadRoom overwrites them.
    /// </summary>
    private static readonly object defaults = (Options.enabled.Value, Options.mainPalette.Value, Options.fadePalette.Value, Options.fadeMagnitude.Value);

    static ModTests()
    {
        // Redirected before loading, so the initialized line written during load is captured.
        Console.SetOut(log);
        new Mod().OnEnable();
        new RainWorld().OnModsInit();
        new RainWorld().OnModsInit();
    }

    /// <summary>
    /// Options are set to values that differ from the room's own palettes, so each assertion shows
    /// whether the hook applied them.
    /// </summary>
    private static RoomSettings LoadRoom(bool enabled, RoomSettings.FadePalette fadePalette)
    {
        Options.enabled.Value = enabled;
        Options.mainPalette.Value = 4;
        Options.fadePalette.Value = 9;
        Options.fadeMagnitude.Value = 0.25f;
        var room = new RoomSettings { Palette = 1, fadePalette = fadePalette };
        Assert.True(room.Load(null));
        return room;
    }

    [Fact]
    public void LoadingInitializesOnce()
    {
        Assert.Single(On.RoomSettings.Load.GetInvocationList());
        Assert.Same(Options.instance, MachineConnector.GetRegisteredOI(Mod.PLUGIN_GUID));
        Assert.Single(log.ToString().Split('\n'), line => line.Contains("[ZeroPalette]  initialized"));
    }

    [Fact]
    public void RoomLoadTakesTheChosenPalettes()
    {
        var room = LoadRoom(true, new() { palette = 2, fades = [0.5f, 0.5f] });
        Assert.Equal((4, 9), (room.Palette, room.fadePalette.palette));
        // Each fade entry becomes the magnitude 0.25, and the array keeps its length of two.
        Assert.Equal([0.25f, 0.25f], room.fadePalette.fades);
    }

    [Fact]
    public void RoomLoadBranches()
    {
        // Disabled, the room keeps palette 1, fade palette 2 and its fade of 0.5.
        var disabled = LoadRoom(false, new() { palette = 2, fades = [0.5f] });
        Assert.Equal((1, 2, 0.5f), (disabled.Palette, disabled.fadePalette.palette, disabled.fadePalette.fades[0]));
        Assert.Equal(4, LoadRoom(true, null).Palette);
        // Fades left null must not break the load: LoadRoom still asserts true, and the log has to
        // show the exception line.
        LoadRoom(true, new() { palette = 2 });
        Assert.Contains("[ZeroPalette]  UNCAUGHT EXCEPTION", log.ToString());
    }

    [Fact]
    public void SettingsPageBindsFourOptionsInRange()
    {
        MachineConnector.GetRegisteredOI(Mod.PLUGIN_GUID).Initialize();
        var tab = Assert.Single(Options.instance.Tabs);
        Assert.Equal("Settings", tab.name);
        Assert.Equal((true, 0, 8, 0.1086956f), defaults);
        var boxes = tab.items.OfType<UIconfig>();
        Assert.Equal<ConfigurableBase>([Options.enabled, Options.mainPalette, Options.fadePalette, Options.fadeMagnitude], boxes.Select(box => box.cfg));
        Assert.Equal(["Enabled", "Main palette number", "Fade palette number", "Fade palette magnitude"], tab.items.OfType<OpLabel>().Select(label => label.text));
        // Each description appears twice in item order, so every box and its label carry the same
        // text.
        Assert.Equal(boxes.SelectMany(box => new[] { box.cfg.info.description, box.cfg.info.description }), tab.items.Select(item => item.description));
        boxes.Last().value = "0.5";
        // The range refuses 2, so the value stays 0.5.
        boxes.Last().value = "2";
        Assert.Equal(0.5f, Options.fadeMagnitude.Value);
    }
}
