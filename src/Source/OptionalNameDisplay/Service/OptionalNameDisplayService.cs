/*
 * Sends each pawn to its group's DisplayOption and evaluates it. Settings are fetched from the
 * loaded ONDMod on first use and then cached in a static field.
 */
using RimWorld;
using Verse;

namespace OptionalNameDisplay
{
    public static class OptionalNameDisplayService
    {
        private static ONDSettings _settings;
        public static ONDSettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = LoadedModManager.GetMod<ONDMod>().GetSettings<ONDSettings>();
                }
                return _settings;
            }
        }

        public static bool IsPawnNameVisible(Pawn pawn)
        {
            var setting = Settings;

            // Neutral is the fallback. A pawn with no faction, or with a non-player faction that
            // is not hostile to the player, uses neturalSetting.
            var option = setting.neturalSetting;
            if (pawn.Faction == Faction.OfPlayer)
            {
                option = setting.playerSetting;
            }
            else if (pawn.Faction?.HostileTo(Faction.OfPlayer) == true)
            {
                option = setting.hostileSetting;
            }

            return option.IsPawnNameVisible(pawn);
        }
    }
}
