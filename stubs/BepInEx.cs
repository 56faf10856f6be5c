// Stand-in for BepInEx, the mod loader that creates the plugin and enables it: only what Zero Palette uses.
namespace BepInEx
{
    public class BepInPlugin : System.Attribute
    {
        /// <summary>
        /// Arguments are dropped here, unlike BepInEx, which keeps them as the plugin's metadata.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public class BaseUnityPlugin
    {
    }
}
