namespace TELDAFEN.CarDiagnosticCenter.Properties
{
    using System.Configuration;

    // Hand-written part of the generated Settings class (Settings.Designer.cs).
    internal sealed partial class Settings
    {
        /// <summary>
        /// Saves the user settings. Mono's LocalFileSettingsProvider writes a setting that still
        /// holds its default value as an empty value, so after the first save every string
        /// setting left at its default (AppLanguage, DebugLogFileName, EmulatorAddress, ...) would
        /// come back as "". Assigning such values to themselves first makes the provider
        /// serialize the real default. On .NET this only means that all values are written.
        /// </summary>
        public override void Save()
        {
            // Settings that were never read are loaded first, so they are written with the rest.
            foreach (SettingsProperty property in this.Properties)
            {
                _ = this[property.Name];
            }
            foreach (SettingsPropertyValue value in this.PropertyValues)
            {
                if (value.UsingDefaultValue)
                {
                    object current = value.PropertyValue;
                    value.PropertyValue = current;
                }
            }

            base.Save();
        }
    }
}
