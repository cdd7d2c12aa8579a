/*
 * Decides whether one pawn's name shows under a DisplayOption. It checks Show, then selection,
 * then cursor proximity, and returns true at the first flag that is set and applies.
 */
using Verse;

namespace OptionalNameDisplay
{
    public static class DisplayOptionExtension
    {
        public static bool IsPawnNameVisible(this DisplayOption option, Pawn pawn)
        {
            //Show all names
            if (option.Show)
            {
                return true;
            }

            //Show only selected pawn name
            if (option.ShowSelected && Find.Selector.IsSelected(pawn))
            {
                return true;
            }

            //Show only pawn name near mouse cursor
            if (option.ShowNearCursor && CheckPawnNearCursor(pawn))
            {
                return true;
            }

            return false;
        }

        private static bool CheckPawnNearCursor(Pawn pawn)
        {
            // Comparing squared distance avoids a square root. A limit of 3 means the cursor must
            // lie within about 1.73 units (the square root of 3) of the cell centre.
            return (pawn.Position.ToVector3Shifted() - UI.MouseMapPosition()).sqrMagnitude < 3f;
        }
    }
}
