/*
 * Collects resource dictionary key names as string constants, so lookups use one shared spelling
 * instead of repeated literals. One key names the merged theme dictionary. The Noir group names
 * colors, brushes, gradients and a focus visual, and a final pair names clock colors. Each value
 * is used as a key exactly as written, so a constant must match its dictionary entry character for
 * character, including case, or the lookup misses.
 */
namespace SmartCenter
{
    class DictionaryInfo
    {
        public const string themedictionarymerged = "ThemeDictionaryMerged";

        // merged resource names

        public const string noirtransparent = "NoirTransparent";
        /// <summary>
        /// Color keys. Gradient and brush keys further down share stems with these, such as
        /// NoirProgressFillColor1 and NoirProgressFillColor2 beside NoirProgressFillBrush, and
        /// NoirButtonMouseOverGradientStartColor and EndColor beside NoirButtonMouseOverGradient.
        /// </summary>
        public const string noirbuttonmouseovergradientstartcolor = "NoirButtonMouseOverGradientStartColor";
        public const string noirprogressfillcolor2 = "NoirProgressFillColor2";
        public const string noirprogressfillcolor1 = "NoirProgressFillColor1";
        public const string noirbuttonmouseovergradientendcolor = "NoirButtonMouseOverGradientEndColor";
        public const string noirbuttonfocusstartcolor = "NoirButtonFocusStartColor";
        public const string noirradiomousedowngradientstartcolor = "NoirRadioMouseDownGradientStartColor";
        public const string noirinsertionhintbackgroundcolor = "NoirInsertionHintBackgroundColor";
        public const string noirradiomousedowngradientendcolor = "NoirRadioMouseDownGradientEndColor";
        public const string noirinsertionhintstrokecolor = "NoirInsertionHintStrokeColor";
        public const string noirbuttonfocusendcolor = "NoirButtonFocusEndColor";

        /// <summary>
        /// Second color group. It adds the check box stroke and fill colors, tooltip and media
        /// plate status colors, and the start and end colors for list box selection strokes and
        /// backgrounds.
        /// </summary>
        public const string noirhalocolor = "NoirHaloColor";
        public const string noircontrolcheckboxstrokecolor = "NoirControlCheckboxStrokeColor";
        public const string noircontrolcheckboxfillendcolor = "NoirControlCheckboxFillEndColor";
        public const string noirtooltipforegroundcolor = "NoirToolTipForegroundColor";
        public const string noircontrolcheckboxfillstartcolor = "NoirControlCheckboxFillStartColor";
        public const string noirmediaplatestatuscolor = "NoirMediaPlateStatusColor";
        public const string noirbuttonmousedowngradientstartcolor = "NoirButtonMouseDownGradientStartColor";
        public const string noirbuttonmousedowngradientendcolor = "NoirButtonMouseDownGradientEndColor";
        public const string noirvolumecontrolbuttonborderfillcolor = "NoirVolumeControlButtonBorderFillColor";
        public const string noirlistboxselectedstrokestartcolor = "NoirListBoxSelectedStrokeStartColor";
        public const string noirlistboxselectedstrokeendcolor = "NoirListBoxSelectedStrokeEndColor";
        public const string noirlistboxselectedbackgroundstartcolor = "NoirListBoxSelectedBackgroundStartColor";
        public const string noirlistboxselectedbackgroundendcolor = "NoirListBoxSelectedBackgroundEndColor";

        /// <summary>
        /// Brush keys. The constants only name entries, so whether each brush is solid or built
        /// from the colors above is decided by the dictionary.
        /// </summary>
        public const string noirhalobrush = "NoirHaloBrush";
        public const string noirmediaplatestatusbrush = "NoirMediaPlateStatusBrush";
        public const string noirtooltipforegroundbrush = "NoirToolTipForegroundBrush";
        public const string noircontrolcheckboxstrokebrush = "NoirControlCheckboxStrokeBrush";
        public const string noirinsertionhintstrokebrush = "NoirInsertionHintStrokeBrush";
        public const string noirinsertionhintbackgroundbrush = "NoirInsertionHintBackgroundBrush";
        public const string noirvolumecontrolbuttonborderfillbrush = "NoirVolumeControlButtonBorderFillBrush";
        public const string noirbuttonfocusbrush = "NoirButtonFocusBrush";
        public const string noirprogressfillbrush = "NoirProgressFillBrush";
        public const string noircontrolcheckboxfillbrush = "NoirControlCheckboxFillBrush";

        /// <summary>
        /// Gradient keys that pair by stem with the StartColor and EndColor keys above, plus the
        /// key of a button focus visual.
        /// </summary>
        public const string noirbuttonmouseovergradient = "NoirButtonMouseOverGradient";
        public const string noirbuttonmousedowngradient = "NoirButtonMouseDownGradient";
        public const string noirlistboxselectedstrokegradient = "NoirListBoxSelectedStrokeGradient";
        public const string noirlistboxselectedbackgroundgradient = "NoirListBoxSelectedBackgroundGradient";
        public const string noirradiomousedowngradient = "NoirRadioMouseDownGradient";
        public const string noirbuttonfocusvisual = "NoirButtonFocusVisual";

        // local resource names

        public const string clockmainbackgroundcolor = "ClockMainBackgroundColor";
        /// <summary>
        /// Kept apart from the Noir keys in their own local group, so entries can be renamed in one
        /// group without touching the other.
        /// </summary>
        public const string clockstrokebackgroundcolor = "ClockStrokeBackgroundColor";
    }
}
