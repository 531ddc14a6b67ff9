/*
 * Identifies two conditions: payment total amount and ticket payment completion.
 */
namespace GmpSampleSim
{
    public enum EConditionIds
    {
        GMP3_CONTITION_ID_PAYMENT_TOTAL_AMOUNT          = 1,
        GMP3_CONTITION_ID_IS_TICKET_PAYMENT_COMPLETED   = 2
    }
}
