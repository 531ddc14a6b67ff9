namespace GmpSampleSim
{
    public enum EItemOptions
    {
        /// <summary>
        /// This has the same value as ITEM_TAX_EXCEPTION_VAT_INCLUDED_TO_PRICE, so 0x1000 matches
        /// both names.
        /// </summary>
        ITEM_OPTION_TAX_EXCEPTION_TAXLESS = 0x00001000,                     ///< default mode only if vatrate = 0 VAT not included in T_ITEM_PRICE

        ITEM_TAX_EXCEPTION_VAT_INCLUDED_TO_PRICE = 0x00001000,              ///< VAT included in T_ITEM_PRICE
        ITEM_TAX_EXCEPTION_VAT_NOT_INCLUDED_TO_PRICE = 0x00008000,          ///< VAT not included in T_ITEM_PRICE
    }
}
