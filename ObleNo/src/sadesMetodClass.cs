/*
 * The screens' own SQL connection helper: Baglan is a connection to LocalDb, baglanti() opens it
 * when it is closed, and BakiyeHesapla gives a customer's balance as EfCariDal computes it.
 */
using Business.Concrete.DataAccess;
using DataRepository.Concrete.EfDal;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ObleNo
{
    public class sadesMetodClass
    {
        public SqlConnection Baglan = new SqlConnection(ConnectionStringConfigurator.GetConnectionString("LocalDb"));

        public void baglanti()
        {
            if (Baglan.State == ConnectionState.Closed)
                Baglan.Open();
        }

        public decimal BakiyeHesapla(string cariId)
        {
            int id = int.Parse(cariId);
            return new EfCariDal().GetAll(x => x.id == id).Single().Bakiye;
        }
    }
}
