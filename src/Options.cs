/*
 * Holds the mod's Remix settings: one static instance whose config binds four values (an on/off
 * flag, a main palette number, a fade palette number and a fade magnitude), which the room-load
 * hook in Mod reads to overwrite each loaded room's palettes. Initialize builds a single settings
 * tab that puts a control and a label beside each value, with the value's description shown on
 * both.
 */
using Menu.Remix.MixedUI;
using UnityEngine;

namespace zallerio.ZeroPalette 
{
    public class Options : OptionInterface
    {
        /// <summary>
        /// Static initializers run in textual order, so this must stay above the Bind calls below,
        /// which use instance.config.
        /// </summary>
        public static Options instance = new();

        public static Configurable<bool> enabled = instance.config.Bind(
            key: "zeropalette_enabled",
            defaultValue: true,
            info: new(
                description: "Whether Zero Palette should replace palettes.  Default true."
            )
        );

        /// <summary>
        /// No acceptable range is bound here, so any integer typed in is written straight into
        /// RoomSettings.Palette.
        /// </summary>
        public static Configurable<int> mainPalette = instance.config.Bind(
            key: "zeropalette_mainpalette",
            defaultValue: 0, //outskirts
            info: new(
                description: "Which palette to use as a main palette.  Default 0, which is used in Outskirts."
            )
        );

        public static Configurable<int> fadePalette = instance.config.Bind(
            key: "zeropalette_fadepalette",
            defaultValue: 8, //su_a53
            info: new(
                description: "Which palette to use as a fade palette.  Default 8, which is used in SU_A53."
            )
        );

        /// <summary>
        /// Bounded to 0 through 1; every entry in a room's fade array is set to this single value.
        /// </summary>
        public static Configurable<float> fadeMagnitude = instance.config.Bind(
            key: "zeropalette_fademagnitude",
            defaultValue: 0.1086956f,
            info: new(
                "The magnitude of the fade palette.  Default 0.1086956, which is used in SU_A53.",
                new ConfigAcceptableRange<float>(0f, 1f)
            )
        );

        public override void Initialize()
        {
            base.Initialize();
            // Tabs must exist before items can be added to Tabs[0].
            Tabs = [
                new OpTab(this, "Settings")
            ];
            // Controls sit at x 20 (or 118 for the checkbox), and labels sit at x 160, 40 units
            // lower per row.
            Tabs[0].AddItems([
                new OpCheckBox(enabled, new(118, 555))
                {
                    description = enabled.info.description
                },
                new OpLabel(160, 555, "Enabled")
                {
                    description = enabled.info.description
                },
                new OpTextBox(mainPalette, new(20, 515), 120)
                {
                    description = mainPalette.info.description
                },
                new OpLabel(160, 517, "Main palette number")
                {
                    description = mainPalette.info.description
                },
                new OpTextBox(fadePalette, new(20, 475), 120)
                {
                    description = fadePalette.info.description
                },
                new OpLabel(160, 477, "Fade palette number")
                {
                    description = fadePalette.info.description
                },
                new OpTextBox(fadeMagnitude, new(20, 435), 120)
                {
                    description = fadeMagnitude.info.description
                },
                new OpLabel(160, 437, "Fade palette magnitude")
                {
                    description = fadeMagnitude.info.description
                }
            ]);
        }
    }
}
