/*
 * Registers the mod and draws its settings page. The constructor fetches the mod's ONDSettings
 * instance. The window binds each checkbox by ref to that instance's fields, so edits take effect
 * immediately and persist through ONDSettings.ExposeData when mod settings are written.
 */
using UnityEngine;
using Verse;

namespace OptionalNameDisplay
{
    public class ONDMod : Mod
    {
        /// <summary>
        /// This is the same instance OptionalNameDisplayService reaches, because GetSettings caches
        /// one settings object per mod.
        /// </summary>
        private ONDSettings settings;
        public ONDMod(ModContentPack content) : base(content)
        {
            this.settings = GetSettings<ONDSettings>();
        }

        public override void DoSettingsWindowContents(Rect inRect)
        {
            var listing = new Listing_Standard();
            listing.Begin(inRect);

            // The player, neutral and hostile blocks are identical in layout; each edits its own
            // DisplayOption in ONDSettings.
            listing.Label("OND_PlayerSettings".Translate());
            listing.CheckboxLabeled("OND_DisplayOption_Show".Translate(), ref settings.playerSetting.Show);
            // The selected and near-cursor boxes are hidden while Show is ticked, because
            // IsPawnNameVisible returns before reading them. Their stored values are kept, not
            // cleared.
            if (!settings.playerSetting.Show)
            {
                listing.CheckboxLabeled("OND_DisplayOption_ShowSelected".Translate(), ref settings.playerSetting.ShowSelected);
                listing.CheckboxLabeled("OND_DisplayOption_ShowNearCursor".Translate(), ref settings.playerSetting.ShowNearCursor);
            }
            listing.GapLine();

            listing.Label("OND_NeutralSettings".Translate());
            listing.CheckboxLabeled("OND_DisplayOption_Show".Translate(), ref settings.neturalSetting.Show);
            if (!settings.neturalSetting.Show)
            {
                listing.CheckboxLabeled("OND_DisplayOption_ShowSelected".Translate(), ref settings.neturalSetting.ShowSelected);
                listing.CheckboxLabeled("OND_DisplayOption_ShowNearCursor".Translate(), ref settings.neturalSetting.ShowNearCursor);
            }
            listing.GapLine();

            listing.Label("OND_HostileSettings".Translate());
            listing.CheckboxLabeled("OND_DisplayOption_Show".Translate(), ref settings.hostileSetting.Show);
            if (!settings.hostileSetting.Show)
            {
                listing.CheckboxLabeled("OND_DisplayOption_ShowSelected".Translate(), ref settings.hostileSetting.ShowSelected);
                listing.CheckboxLabeled("OND_DisplayOption_ShowNearCursor".Translate(), ref settings.hostileSetting.ShowNearCursor);
            }

            listing.End();

            base.DoSettingsWindowContents(inRect);
        }

        public override string SettingsCategory()
        {
            // This is the title of the mod's entry in the mod settings list, looked up by
            // translation key.
            return "OND_ModName".Translate();
        }
    }
}
