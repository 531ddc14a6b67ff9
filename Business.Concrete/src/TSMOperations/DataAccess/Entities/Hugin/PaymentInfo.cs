namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class PaymentInfo
    {
        public decimal Amount { get; set; }    /*Tutar*/
        public string Definition { get; set; }  /* Ödeme tipi: NAKİT, EFTPOS */
    }
}
