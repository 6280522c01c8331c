namespace TELDAFEN.CarDiagnosticCenter.MBControls
{
    /// <summary>
    /// Colour scheme used by the self-drawn controls (navigation buttons, group panels).
    /// The numeric values are stored as the index of the colour scheme combo box of the
    /// ConfigDialog (setting WindowColorScheme) and cast back to this enum at start-up,
    /// so they must not change.
    /// </summary>
    public enum DrawStyle
    {
        /// <summary>
        /// Uses the current system (ProfessionalColors) palette.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Light blue gradients in the style of Office 2007 (blue).
        /// </summary>
        Office2007Blue = 1,

        /// <summary>
        /// Grey/silver gradients in the style of Office 2007 (black).
        /// </summary>
        Office2007Black = 2
    }
}
