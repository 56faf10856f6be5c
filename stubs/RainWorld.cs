// Stand-in for Rain World and its MonoMod On.* hooks: a hook added with += wraps the game's method, which does nothing more here.
using System.Collections.Generic;
using Menu.Remix.MixedUI;

public class RainWorld
{
    public void OnModsInit()
    {
        On.RainWorld.orig_OnModsInit orig = self => { };
        foreach (On.RainWorld.hook_OnModsInit hook in On.RainWorld.OnModsInit?.GetInvocationList() ?? [])
        {
            var inner = orig;
            orig = self => hook(inner, self);
        }
        orig(this);
    }
}

public class RoomSettings
{
    public int Palette;
    public FadePalette fadePalette;

    public bool Load(SlugcatStats.Name playerChar)
    {
        // Unhooked, Load here returns true without reading anything, whereas the game's Load reads
        // the room's settings file.
        On.RoomSettings.orig_Load orig = (self, name) => true;
        foreach (On.RoomSettings.hook_Load hook in On.RoomSettings.Load?.GetInvocationList() ?? [])
        {
            var inner = orig;
            orig = (self, name) => hook(inner, self, name);
        }
        return orig(this, playerChar);
    }

    public class FadePalette
    {
        public int palette;
        public float[] fades;
    }
}

public class SlugcatStats
{
    public class Name
    {
    }
}

public static class MachineConnector
{
    private static readonly Dictionary<string, OptionInterface> registered = new();

    public static void SetRegisteredOI(string modID, OptionInterface oi)
    {
        registered[modID] = oi;
    }

    public static OptionInterface GetRegisteredOI(string modID)
    {
        return registered[modID];
    }
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
        public static hook_OnModsInit OnModsInit;
    }

    public static class RoomSettings
    {
        public delegate bool orig_Load(global::RoomSettings self, SlugcatStats.Name playerChar);
        public delegate bool hook_Load(orig_Load orig, global::RoomSettings self, SlugcatStats.Name playerChar);
        public static hook_Load Load;
    }
}
