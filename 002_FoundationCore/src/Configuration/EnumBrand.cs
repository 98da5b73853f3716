namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumBrand
    {
        Brivivia,
        Torronix,
        Midanex,
        BelroTo,
        BriviviaMf,
        ZenveDorLimited,
        TorronixMf,
        Jalledex,
        SyleVo,
        Drameza,
        Alreza,
        MiracleMf,
        Quabevio,
        Melsalia,
        Test,
        SiemensVibe,
        Invalid = 16,
        Unknown,
        WhiteLabel,
        Telravio,
        ViO,
        NorriVio,
        BriraBex,
        Obroto,
        Sympatico,
        Optimus,
        Dorridor,
        DraveNia,
        Neutral = 32
    }
}
