namespace GmpSampleSim
{
    /// <summary>
    /// The device's result for one tender. An empty ErrorCode means the payment was taken.
    /// </summary>
    public class ST_PAYMENT
    {
        public uint payAmount;
        public ST_BANK_PAYMENT stBankPayment = new ST_BANK_PAYMENT();
    }

    public class ST_BANK_PAYMENT
    {
        public ST_PAYMENT_ERR_MESSAGE stPaymentErrMessage = new ST_PAYMENT_ERR_MESSAGE();
    }

    public class ST_PAYMENT_ERR_MESSAGE
    {
        public string ErrorCode;
        public string ErrorMsg;
    }
}
