/*
 * Bit flags for invoices; the only flag defined uses the lowest bit.
 */
namespace GmpSampleSim
{
    public enum EInvoiceFlags
    {
        INVOICE_FLAG_IRSALIYE = 0x00000001,
    };
}
