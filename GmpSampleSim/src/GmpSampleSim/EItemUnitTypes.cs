namespace GmpSampleSim
{
    /// <summary>
    /// Unit codes come in numbered blocks with gaps between them. Values are sent as numbers, so
    /// existing codes must keep their values.
    /// </summary>
    public enum EItemUnitTypes
    {
        ITEM_NONE       = 0,
        ITEM_NUMBER     = 1,                                    ///< Unit Adet is a number
        ITEM_KILOGRAM   = 2,                                    ///< Unit Birim Kilogram = 2
        ITEM_GRAM       = 3,                                    ///< Unit Birim Gram
        ITEM_LITRE      = 4,                                    ///< Unit Birim Litre

        /// <summary>
        /// Codes 11 to 14 are package and bundle units.
        /// </summary>
        ITEM_DUZINE     = 11,                                   ///< Unit Birim Duzine
        ITEM_DEMET      = 12,                                   ///< Unit Birim Demet
        ITEM_KASA       = 13,                                   ///< Unit Birim Kasa
        ITEM_BAG        = 14,                                   ///< Unit Birim Çuval

        /// <summary>
        /// Codes 31 to 37 are units of mass.
        /// </summary>
        ITEM_MILIGRAM   = 31,                                   ///< Unit Birim Miligram
        ITEM_TON        = 32,                                   ///< Unit Birim Ton
        ITEM_ONS        = 33,                                   ///< Unit Birim Ons
        ITEM_DESIGRAM   = 34,                                   ///< Unit Birim Desigram
        ITEM_SANTIGRAM  = 35,                                   ///< Unit Birim Santigram
        ITEM_POUND      = 36,                                   ///< Unit Birim Pound
        ITEM_KENTAL     = 37,                                   ///< Unit Birim Kental

        /// <summary>
        /// Codes 51 to 62 are units of length.
        /// </summary>
        ITEM_METRE      = 51,                                   ///< Unit Birim Metre
        ITEM_SANTIMETRE = 52,                                   ///< Unit Birim Santimetre
        ITEM_MILIMETRE  = 53,                                   ///< Unit Birim Milimetre
        ITEM_DEKAMETRE  = 54,                                   ///< Unit Birim Dekametre
        ITEM_HEKTAMETRE = 55,                                   ///< Unit Birim Hektametre
        ITEM_KILOMETRE  = 56,                                   ///< Unit Birim Kilometre
        ITEM_DESIMETRE  = 57,                                   ///< Unit Birim Desimetre
        ITEM_MIKRON     = 58,                                   ///< Unit Birim Mikron
        ITEM_INC        = 59,                                   ///< Unit Birim Inc
        ITEM_FOOT       = 60,                                   ///< Unit Birim Foot
        ITEM_YARD       = 61,                                   ///< Unit Birim Yard
        ITEM_MIL        = 62,                                   ///< Unit Birim Mil

        /// <summary>
        /// Codes 71 to 83 are units of volume.
        /// </summary>
        ITEM_METREKUP       = 71,                               ///< Unit Birim Metre kup
        ITEM_DESIMETREKUP   = 72,                               ///< Unit Birim Desimetre kup
        ITEM_SANTIMETREKUP  = 73,                               ///< Unit Birim Santimetre kup
        ITEM_MILIMETREKUP   = 74,                               ///< Unit Birim Milimetre kup
        ITEM_DEKALITRE      = 75,                               ///< Unit Birim Dekalitre
        ITEM_HEKTOLITRE     = 76,                               ///< Unit Birim Hektolitre
        ITEM_KILOLITRE      = 77,                               ///< Unit Birim Kilolitre
        ITEM_DESILITRE      = 78,                               ///< Unit Birim Desilitre
        ITEM_SANTILITRE     = 79,                               ///< Unit Birim Santilitre
        ITEM_MILILITRE      = 80,                               ///< Unit Birim Mililitre
        ITEM_INCKUP         = 81,                               ///< Unit Birim Inc kup
        ITEM_GALLON         = 82,                               ///< Unit Birim Gallon
        ITEM_BUSHEL         = 83,                               ///< Unit Birim Bushel

        /// <summary>
        /// Codes 91 to 100 are units of area.
        /// </summary>
        ITEM_METREKARE      = 91,                               ///< Unit Birim Metre kare
        ITEM_DEKAMETREKARE  = 92,                               ///< Unit Birim Dekametre kare
        ITEM_AR             = 93,                               ///< Unit Birim ar
        ITEM_KILOMETREKARE  = 94,                               ///< Unit Birim Kilometre kare
        ITEM_DESIMETREKARE  = 95,                               ///< Unit Birim Desimetre kare
        ITEM_SANTIMETREKARE = 96,                               ///< Unit Birim Santimetre kare
        ITEM_MILIMETREKARE  = 97,                               ///< Unit Birim Milimetre kare
        ITEM_DONUM          = 98,                               ///< Unit Birim donum
        ITEM_HEKTAR         = 99,                               ///< Unit Birim hektar
        ITEM_INCKARE        = 100,                              ///< Unit Birim Inc Kare
    }
}
