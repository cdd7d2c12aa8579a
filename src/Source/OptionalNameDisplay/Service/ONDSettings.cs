/*
 * Stores one DisplayOption per pawn group. By default player pawns are always shown, and neutral
 * and hostile pawns are never shown.
 */
using Verse;

namespace OptionalNameDisplay
{
    public class ONDSettings : ModSettings
    {
        public DisplayOption playerSetting = DisplayOption.Always;
        public DisplayOption neturalSetting = DisplayOption.Never;
        public DisplayOption hostileSetting = DisplayOption.Never;

        public override void ExposeData()
        {
            // The trailing argument reaches DisplayOption's copy constructor when a saved entry is
            // loaded, so a loaded option starts from this preset before its stored flags are read.
            Scribe_Deep.Look(ref playerSetting, "playerSetting", DisplayOption.Always);
            Scribe_Deep.Look(ref neturalSetting, "neturalSetting", DisplayOption.Never);
            Scribe_Deep.Look(ref hostileSetting, "hostileSetting", DisplayOption.Never);
            base.ExposeData();
        }
    }
}
