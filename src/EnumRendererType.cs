/*
 * Enumerates renderer kinds with explicit codes 0 to 9, where 0 marks an invalid renderer.
 */
namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public enum EnumRendererType
    {
        /// <summary>
        /// Zero is the enum's default value, so an unset field of this type reads as the invalid
        /// case.
        /// </summary>
        InvalidRenderer = 0,
        BiUniqueValueRenderer = 1,
        ChartRenderer = 2,
        ClassBreaksRenderer = 3,
        DotDensityRenderer = 4,
        ProportionalSymbolRenderer = 5,
        ScaleDependentRenderer = 6,
        SimpleRenderer = 7,
        UniqueValueRenderer = 8,
        AOSelfRenderer = 9,
    }
}
