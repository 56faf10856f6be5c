using BepInEx;
using Menu.Remix.MixedUI;
using UnityEngine;

namespace zallerio.ZeroPalette
{
    [BepInPlugin(PLUGIN_GUID, PLUGIN_NAME, PLUGIN_VERSION)]
    public class Mod : BaseUnityPlugin
    {
        public const string PLUGIN_GUID = "zallerio.zeropalette";
        public const string PLUGIN_NAME = "Zero Palette";
        public const string PLUGIN_VERSION = "0.1.1.0";

        /// <summary>
        /// Static so the guard below holds across instances; hooks and option registration happen
        /// only once even if OnModsInit runs again.
        /// </summary>
        private static bool initialized;

        /// <summary>
        /// Called when the mod is loaded. Can be used to set up On and IL hooks.
        /// </summary>
        public void OnEnable() 
        {
            // Only the init hook is attached here; the room hook and options wait until the game's
            // own mod initialisation has run.
            On.RainWorld.OnModsInit += RainWorld_OnModsInit;
        }

        /// <summary>
        /// Called after all the mods are loaded, but before the main menu is shown.
        /// </summary>
        /// <param name="orig">The method being hooked.</param>
        /// <param name="self">The class instance.</param>
        private void RainWorld_OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self) 
        {
            // Call the original method
            orig(self);

            // Check if the mod is already initialized
            if (initialized) 
            {
                return;
            }
            initialized = true;

            // Apply changes
            On.RoomSettings.Load += RoomSettings_Load;

            // Register options
            MachineConnector.SetRegisteredOI(PLUGIN_GUID, Options.instance);
            Debug.Log("[ZeroPalette]  initialized");
        }

        /// <summary>
        /// Replaces palettes.
        /// </summary>
        /// <param name="orig">The method being hooked.</param>
        /// <param name="self">The class instance.</param>
        /// <param name="playerChar">Argument 2 in the original method.</param>
        /// <returns>The original method's return value.</returns>
        private bool RoomSettings_Load(On.RoomSettings.orig_Load orig, RoomSettings self, SlugcatStats.Name playerChar) 
        {
            // The original load runs first, so the values set below overwrite what was read from
            // the room's settings rather than being overwritten by them.
            bool result = orig(self, playerChar);
            // Any exception is logged and swallowed, so room loading still gets the original
            // result even if the options cannot be read.
            try
            {
                if (Options.enabled.Value)
                {
                    self.Palette = Options.mainPalette.Value;
                    // Rooms without a fade palette keep this null; then only the main palette is
                    // replaced.
                    if (self.fadePalette != null)
                    {
                        self.fadePalette.palette = Options.fadePalette.Value;
                        // Every fade entry gets the same magnitude, so the blend no longer varies
                        // between entries.
                        for (int i = 0; i < self.fadePalette.fades.Length; i++)
                        {
                            self.fadePalette.fades[i] = Options.fadeMagnitude.Value;
                        }
                    }
                }            
            }
            catch (System.Exception e) 
            {
                Debug.Log($"[ZeroPalette]  UNCAUGHT EXCEPTION:\n{e}");
            }
            return result;
        }
    }
}
