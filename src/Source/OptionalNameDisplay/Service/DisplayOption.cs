/*
 * Holds one group's name-visibility flags and saves them through the Scribe system. Show overrides
 * the other two flags, which only matter while Show is false.
 */
using Verse;

namespace OptionalNameDisplay
{
    public class DisplayOption : IExposable
    {
        /// <summary>
        /// Each access builds a new instance, so settings that start from these presets never share
        /// one object.
        /// </summary>
        public static DisplayOption Always => new DisplayOption(true);
        public static DisplayOption Never => new DisplayOption(false);

        public bool Show = true;
        public bool ShowSelected = false;
        public bool ShowNearCursor = false;
        /// <summary>
        /// Copy constructor. When ONDSettings loads and passes a DisplayOption as the constructor
        /// argument, the call resolves here.
        /// </summary>
        public DisplayOption(DisplayOption displayOption)
        {
            this.Show = displayOption.Show;
            this.ShowSelected = displayOption.ShowSelected;
            this.ShowNearCursor = displayOption.ShowNearCursor;
        }

        public DisplayOption(bool show, bool showSelected = false, bool showNearCursor = false)
        {
            Show = show;
            this.ShowSelected = showSelected;
            this.ShowNearCursor = showNearCursor;
        }

        public void ExposeData()
        {
            Scribe_Values.Look(ref Show, "show");
            Scribe_Values.Look(ref ShowSelected, "showSelected");
            Scribe_Values.Look(ref ShowNearCursor, "showNearCursor");
        }
    }
}
