namespace GmpSampleSim
{
    /// <summary>
    /// Subtypes start at 1, so 0 is not a defined subtype.
    /// </summary>
    public enum DiscountSubtypes
    {
        DICOUNT_SUBTYPE_BANKING_INDIRIM = 1,                        ///< Banking discount (Kasa Sonu Tum Indirim)
        DICOUNT_SUBTYPE_RECEIPT_INDIRIM = 2,                        ///< Receipt discount (Fis Ustu Tum Indirim)
        DICOUNT_SUBTYPE_BANKING_INDIRIM_MATRAHSIZ = 3,              ///< Banking discount- Matrahsiz
        DICOUNT_SUBTYPE_VAS_INDIRIM = 4,                            ///< Value added tax discount

    };
}
