/*
 * Hooks pawn label drawing at startup so names can be hidden per group. The static constructor
 * registers a Harmony prefix on GenMapUI.DrawPawnLabel, matched by its full parameter list, and
 * the prefix defers to OptionalNameDisplayService to decide.
 */
using HarmonyLib;
using Verse;

namespace OptionalNameDisplay
{
    [StaticConstructorOnStartup]
    public static class HarmonyPatches
    {
        static HarmonyPatches()
        {
            var harmony = new Harmony("rimworld.modmaker.ond");
            harmony.Patch(
                AccessTools.Method(typeof(GenMapUI), "DrawPawnLabel",
                    new[] { typeof(Pawn), typeof(UnityEngine.Vector2), typeof(float), typeof(float), typeof(System.Collections.Generic.Dictionary<string, string>), typeof(GameFont), typeof(bool), typeof(bool) }),
                new HarmonyMethod(typeof(HarmonyPatches), nameof(GenMapUI_DrawPawnLabel_Prefix))
            );
            Log.Message("[Optional Name Display] harmony patch succeeded.");
        }

        public static bool GenMapUI_DrawPawnLabel_Prefix(Pawn pawn, float truncateToWidth)
        {
            // Only calls whose truncation width is exactly 9999 are filtered; a call with any
            // other width draws as usual.
            if (truncateToWidth != 9999f)
            {
                return true;
            }

            if (!OptionalNameDisplayService.IsPawnNameVisible(pawn))
            {
                // A Harmony prefix that returns false skips the original method, so no label is
                // drawn for this pawn.
                return false;
            }

            return true;
        }
    }
}
