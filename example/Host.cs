/*
 * Runs the mod the way the game would, from loading through the settings page to room loads, and
 * prints what comes out. Command-line arguments fill the page's boxes in order before printing, so
 * a value its range refuses keeps the old value.
 */
#:project ../src/ZeroPalette.csproj
// The host's part, as README.md tells.
using Menu.Remix.MixedUI;
using zallerio.ZeroPalette;

new Mod().OnEnable();
new RainWorld().OnModsInit();
new RainWorld().OnModsInit();
var page = MachineConnector.GetRegisteredOI(Mod.PLUGIN_GUID);
page.Initialize();
var boxes = page.Tabs[0].items.OfType<UIconfig>().ToArray();
for (int i = 0; i < args.Length; i++)
{
    boxes[i].value = args[i];
}
foreach (var item in page.Tabs[0].items)
{
    string shown = item is OpLabel label ? label.text : ((UIconfig)item).value;
    Console.WriteLine($"{item.GetType().Name} at ({item.pos.x}, {item.pos.y}): {shown} - {item.description}");
}
// The first room has a fade palette and the second has none, so the room hook is shown with and
// without one.
RoomSettings[] rooms = [new() { Palette = 1, fadePalette = new() { palette = 2, fades = [0.5f, 0.5f, 0.5f] } }, new() { Palette = 3 }];
foreach (var room in rooms)
{
    room.Load(null);
    var fade = room.fadePalette;
    Console.WriteLine($"Room: palette {room.Palette}, fade palette {(fade == null ? "none" : $"{fade.palette}, fades {string.Join(", ", fade.fades)}")}");
}
