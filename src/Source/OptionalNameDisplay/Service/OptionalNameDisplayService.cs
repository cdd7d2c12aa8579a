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
            var option = Settings.neturalSetting;
            if (pawn.Faction == Faction.OfPlayer)
            {
                option = Settings.playerSetting;
            }
            else if (pawn.Faction?.HostileTo(Faction.OfPlayer) == true)
            {
                option = Settings.hostileSetting;
            }

            return option.IsPawnNameVisible(pawn);
        }
    }
}
