/*
 * Loads all users together with their yetki records, logging and rethrowing any failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataRepository.Concrete.Context;
using Entity.Concrete.OldTableModels;
using System.Data.Entity;

namespace DataRepository.Concrete.EfDal
{
    public class EfUserDal
    {
        public List<kullanici> GetUsers()
        {
            using (var c = new SdContext())
            {
                try
                {
                    // Include loads yetki before the context is disposed, because it could not be
                    // loaded afterwards.
                    return c.kullanici.Include(x => x.yetki).ToList();

                }
                catch (Exception ex)
                {
                    // Only the message goes into the log, and the same exception object is
                    // rethrown.
                    Core.Log.Log.Write("İlk açılışta kullanıcı listesi çekerken Exception = " + ex.Message + " \nEx Message =" + ex.Message);
                    throw ex;
                }

            }

        }

    }
}
