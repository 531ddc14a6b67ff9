/*
 * Maps a register payment definition to the payment-type name stored with cash entries. "EFTPOS"
 * gives "KREDİ KARTI", and anything else, null included, gives "NAKİT".
 */
namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Helpers
{
    public static class ResponsePaymentAnalyzer
    {
        public static string ToTypeName(string value)
        {
            switch (value)
            {
                case "NAKİT":
                    return "NAKİT";
                case "EFTPOS":
                    return "KREDİ KARTI";
                default:
                    return "NAKİT";
            }
        }
    }
}
