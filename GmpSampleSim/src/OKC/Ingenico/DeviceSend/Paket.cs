/*
 * Generic envelope pairing a payload of any type with a buffer length, operation type, message and
 * a uint code, all set at once by the constructor.
 */
namespace OKC.Ingenico.DeviceSend
{
    public class Paket<T>
    {
        public T Data { get; set; }
        public int BufferLenght { get; set; }
        public int IslemTipi { get; set; }
        public string Mesaj { get; set; }
        public uint HataKomu { get; set; }
        public Paket(T _Data, int _bufferLenght, int _IslemTipi, string _mesaj, uint _hataKodu)
        {
            this.Data = _Data;
            this.BufferLenght = _bufferLenght;
            this.IslemTipi = _IslemTipi;
            this.Mesaj = _mesaj;
            this.HataKomu = _hataKodu;
        }
    }
}
