namespace GmpSampleSim
{
    /// <summary>
    /// One sale line sent to the device. Amounts are in hundredths (12,50 TL = 1250).
    /// </summary>
    public class ST_ITEM
    {
        public string name;
        public string barcode;
        public int deptIndex;
        public int vatRate;
        public uint unitPrice;
        public uint amount;
        public decimal quantity;
        public EItemUnitTypes unitType = EItemUnitTypes.ITEM_NUMBER;
        public ECurrency currency = ECurrency.CURRENCY_TL;
    }
}
