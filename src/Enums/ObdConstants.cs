namespace TELDAFEN.CarDiagnosticCenter.Enums
{
    /// <summary>
    /// Characters of the adapters' text protocol.
    /// </summary>
    public static class ObdConstants
    {
        public const char CharCarriageReturn = '\r';
    }
}
