namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class ItemInfo
    {
        public double Quantity { get; set; }    /* Parçalar */
        public decimal Amount { get; set; }    /*Tutar*/
        public int PLUNo { get; set; }  /*Stok Numarası*/
        public int DepartmentId { get; set; }    /*Vergi birimi*/
        public int VatRate { get; set; }    /*Ürünün KDV'si*/
        public string Definition { get; set; }  /* Stok adı */
        public string Barcode { get; set; }   /*Barkod*/
        public string ReferenceCode { get; set; }   /*Referansı sipariş kodu*/
        public string Weighable { get; set; }   /*Tartılabilir*/
        public decimal Price { get; set; }   /*Fiyat*/
        public int SalesPerson { get; set; }   /*Satış noktası*/
        public string ProductSerialNum { get; set; }  /*Ürünün seri numarası */
        public int StockControl { get; set; }   /*Stok kontrolü*/
    }
}
