namespace GmpSampleSim
{
    /// <summary>
    /// Values are implicit, counting from 0 in the order declared, so reordering changes the
    /// numbers sent.
    /// </summary>
    public enum ETransactionFiscalType
    {
        TRANSACTION_FISCAL_TYPE_SALE,
        TRANSACTION_FISCAL_TYPE_REFUND,
        TRANSACTION_FISCAL_TYPE_VOID,
        TRANSACTION_FISCAL_TYPE_NON_FISCAL_SALE,
        TRANSACTION_FISCAL_TYPE_INFO,
    };

    /// <summary>
    /// Bit flags that are combined with OR. For example, GMP3 with a full receipt cancel is
    /// 0x00000002 | 0x00001000 = 0x00001002.
    /// </summary>
    public enum ETransactionFlags
    {
        FLG_XTRANS_GMP3 = 0x00000002,
        FLG_XTRANS_FROM_FILE = 0x00000004,
        FLG_XTRANS_TAXFREE_PARAMETERS_SET = 0x00000100,
        FLG_XTRANS_TICKETTING_EXISTS = 0x00000200,
        FLG_XTRANS_FULL_RCPT_CANCEL = 0x00001000,
        FLG_XTRANS_NONEY_COLLECTION_EXISTS = 0x00002000,
        FLG_XTRANS_TAXLESS_ITEM_EXISTS = 0x00004000,
        FLG_XTRANS_INVOICE_PARAMETERS_SET = 0x00008000,
        FLG_XTRANS_TICKET_HEADER_PRINTED = 0x00020000,                             ///< (Medula) Ticket header must be printed before Totals and Payments
        FLG_XTRANS_TICKET_TOTALS_AND_PAYMENTS_PRINTED = 0x00040000,                ///< (Medula) Ticket Totals and Payments must be printed before footer
        FLG_XTRANS_TICKET_FOOTER_BEFORE_MF_PRINTED = 0x00080000,                   ///< (Medula) Ticket Footer before magnetic field must be printed before footer in magnetic field
        FLG_XTRANS_TICKET_FOOTER_MF_PRINTED = 0x00100000,                          ///< (Medula) Ticket Footer is after magnetic field
        FLG_XTRANS_ONLINE_INVOICE_PARAMETERS_SET = 0x00200000,                     ///< (Medula) Invoice parameters are set and invoice is to be beformed online
    };
}
