/*
 * Bundles sale items, payment requests, invoice payments, a discount and two codes into one object
 * filled by its constructor; the lists and array are stored by reference, so later changes by the
 * caller show through.
 */
using GmpSampleSim;
using System.Collections.Generic;

namespace OKC.Ingenico.DeviceSend
{
    public class ExternalDataGet
    {
        public List<ST_ITEM> stItem { get; set; }
        
        public List<ST_PAYMENT_REQUEST> paymentRequest { get; set; }
        //Invoice yazılmasında Ödeme verileri
        public ST_PAYMENT[] Payment { get; set; }
        public uint discount { get; set; }

        public int IslemTipi { get; set; }

        public uint RedCode { get; set; }

        /// <summary>
        /// The constructor never sets this, so it stays 0 until assigned.
        /// </summary>
        public uint AlinamayanOdemeToplami { get; set; }

        public ExternalDataGet(List<ST_ITEM> _stItem, List<ST_PAYMENT_REQUEST> _paymentRequest, uint _discount, int _islemTipi, ST_PAYMENT[] _payment,uint _redCode)
        {
            stItem = _stItem;
            paymentRequest = _paymentRequest;
            discount = _discount;
            IslemTipi = _islemTipi;
            Payment = _payment;
            RedCode = _redCode;
        }
    }
}
