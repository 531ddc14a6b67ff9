namespace Business.Concrete.TSMOperations.DataAccess.Entitys.Hugin
{
    public class PaymentInfo
    {
        public decimal Amount { get; set; }    /*Tutar*/
        public string Definition { get; set; }  /* Ödeme tipi: NAKİT, EFTPOS */
    }
}
