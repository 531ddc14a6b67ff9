namespace GmpSampleSim
{
    /// <summary>
    /// Members are not consecutive, so list them with Enum.GetValues instead of a numeric range.
    /// </summary>
    public enum ECurrency
    {
        CURRENCY_NONE = 0,                              ///< ISO 4217 Code for NONE
        CURRENCY_TL = 949,                              ///< ISO 4217 Code for TL
        CURRENCY_DOLAR = 840,                           ///< ISO 4217 Code for Dolar
        CURRENCY_EU = 978,                              ///< ISO 4217 Code for Euro
        CURRENCY_GPR = 826,                             ///< ISO 4217 Code for GPR
    };
}
