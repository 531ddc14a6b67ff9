namespace GmpSampleSim
{
    /// <summary>
    /// One tender of the sale: bankBkmId 0 is cash, payAmount is in hundredths.
    /// </summary>
    public class ST_PAYMENT_REQUEST
    {
        public uint bankBkmId;
        public uint payAmount;
    }
}
