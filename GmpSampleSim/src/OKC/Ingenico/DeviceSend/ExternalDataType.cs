namespace OKC.Ingenico.DeviceSend
{
    public static class ExternalDataType
    {
        /// <summary>
        /// Request types sent to the device service. Replies use 0, 4, 5 and 12 as well, so
        /// these stay apart from them.
        /// </summary>
        public enum IslemTipleri
        {
            ISLEM_TIPI_REQUEST = 1,
            ISLEM_TIPI_IPTAL = 2,
            ISLEM_TIPI_IPTAL_SINGLE = 3,
            ISLEM_TIPI_FINALIZE_TRANSACTION = 6
        }
    }
}
