namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// The account kinds that the S_DC_* procedures of the source database take as @Art. The values
    /// are those of the standard edition's AktedatenInDataCube: 1 = Debitoren, 2 = Kreditoren, any
    /// other value = Sachkonten; for cost objects 2 = Kostenträger, any other value = Kostenstellen.
    /// </summary>
    internal static class Akte_Drittelung
    {
        internal enum DK_Type
        {
            NONE = 0,
            DEBITOREN = 1,
            KREDITOREN = 2,
            KOSTENSTELLEN = 1,
            KOSTENTRAEGER = 2
        }
    }
}
