/*
 * Inserts, updates, deletes and reads fiscal cash register (Okc) rows, each method using its own
 * short-lived SdContext so no tracked state carries between calls. Any failure is rethrown as a
 * plain Exception carrying only the original message, so callers cannot catch specific Entity
 * Framework exception types.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete.DbModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace DataRepository.Concrete.EfDal
{
    public class EfOkcDal
    {
        /// <summary>
        /// ÖKC ekleme methodu
        /// </summary>
        public void Add(Okc okc)
        {
            try
            {
                using (var c = new SdContext())
                {
                    c.Okcs.Add(okc);
                    c.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// ÖKC update methodu
        /// </summary>
        public void Update(Okc okc)
        {
            try
            {
                using (var context = new SdContext())
                {
                    // Attaching and forcing Modified writes every mapped column from the passed
                    // object without loading the row first. Its key must match an existing row, or
                    // SaveChanges finds nothing to update and throws.
                    context.Okcs.Attach(okc);
                    context.Entry(okc).State = EntityState.Modified;
                    context.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// ÖKC silme methodu
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                using (var context = new SdContext())
                {
                    // Loading the row first gives Remove a tracked entity; an unknown id is
                    // skipped and nothing is saved.
                    var okc = context.Okcs.FirstOrDefault(o => o.Id == id);
                    if (okc != null)
                    {
                        context.Okcs.Remove(okc);
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// OKC Get method 
        /// </summary>
        public Okc Get(Expression<Func<Okc, bool>> filter)
        {
            try
            {
                using (var c = new SdContext())
                {
                    // SingleOrDefault gives null when nothing matches and throws when more than
                    // one row matches.
                    return c.Okcs.Where(filter).SingleOrDefault();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public List<Okc> GetAll(Expression<Func<Okc, bool>> filter)
        {
            try
            {
                using (var context = new SdContext())
                {
                    // Include loads each row's protocol type in the same query, so it stays
                    // readable after the context closes; a null filter returns every row.
                    var okclisted = context.Okcs.Include(x => x.OkcProtokolType);
                    return filter == null ? okclisted.ToList() : okclisted.Where(filter).ToList();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
