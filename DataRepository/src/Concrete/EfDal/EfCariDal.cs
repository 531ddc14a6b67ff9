/*
 * Returns every customer account (cari) with its contact fields and a balance, built as one query
 * that group-joins each customer to its cash movements and then to its invoices by matching the
 * id's string form against cariNo. Each call opens and disposes its own context.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete.Dtos;
using Entity.Concrete.OldTableModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DataRepository.Concrete.EfDal
{
    public class EfCariDal
    {
        public List<CariDto> GetAll(Expression<Func<cari, bool>> filter = null)
        {
            using (SdContext context = new SdContext())
            {
                // The balance is cash out minus cash in, plus false-type invoices, minus true-type
                // invoices, with each empty sum taken as 0. For example, out 100, in 40, a false
                // invoice of 200 and a true one of 50 give 60 + 200 - 50 = 210.
                var cariList = (filter == null ? context.cari : context.cari.Where(filter))
                    .GroupJoin(context.kasaHaraket,
                    c => c.id.ToString(),
                    kh => kh.cariNo,
                    (c, hareketler) => new { c, hareketler })
                    .GroupJoin(
                context.fatura,
                    h => h.c.id.ToString(),
                    f => f.cariNo, (h, faturalar) => new CariDto
                    {
                        id = h.c.id,
                        Name = h.c.cariAdi,
                        Phone = h.c.telefon,
                        Group = h.c.grup,
                        Address = h.c.adres,
                        TaxNumber = h.c.TaxNumber,
                        TaxOffice = h.c.TaxOffice,
                        Bakiye = (h.hareketler.Sum(x => x.kasaCikis - x.kasaGiris) ?? 0) +
                                 (faturalar.Sum(x => x.faturaTipi == false ? x.tutar : 0) ?? 0) - (faturalar.Sum(x => x.faturaTipi == true ? x.tutar : 0) ?? 0)
                    }
                    );
                // ToList runs the query here, while the context is still open.
                return cariList.ToList();
            }
        }
    }
}
