/*
 * Reads, inserts, updates and deletes Order rows. Each call opens its own SdContext and disposes
 * it before returning, so every returned order is detached from any context. Reads eager-load
 * Products and Status because navigation properties cannot be loaded once the context is gone. On
 * a read failure the message is written to the console and rethrown in a new Exception that
 * carries the same message.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete.DbModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataRepository.Concrete.EfDal
{
    public class EfOrderDal
    {
        public List<Order> GetOrders()
        {
            using (var c = new SdContext())
            {
                try
                {
                    return c.Orders.Include(p => p.Products).Include(x => x.Status).ToList();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw new Exception(e.Message);
                }
            }
        }

        public Order GetOrder(int Id)
        {
            using (var c = new SdContext())
            {
                try
                {
                    // SingleOrDefault gives null when no order has this Id and throws if more than
                    // one does.
                    return c.Orders.Include(x => x.Products).Include(s => s.Status).Where(o => o.Id == Id).SingleOrDefault();

                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw new Exception(e.Message);
                }
            }
        }

        public Order Add(Order order)
        {
            using (var c = new SdContext())
            {
                try
                {
                    // Add marks the whole graph as new, including any Products attached to the
                    // order; after SaveChanges, store-generated key values are written back to
                    // this same instance, which is then returned.
                    c.Orders.Add(order);
                    c.SaveChanges();
                    return order;

                }
                catch (Exception ex)
                {

                    throw new Exception(ex.Message);
                }

            }

        }

        public void Update(Order order)
        {
            using (var c = new SdContext())
            {
                // Attach puts the order and the related entities it reaches into the Unchanged
                // state, and only the order itself is then marked Modified, so all of its own
                // columns are written and related rows are left as they are.
                c.Orders.Attach(order);
                c.Entry(order).State = EntityState.Modified;
                c.SaveChanges();
            }
        }

        public List<Order> GetOrdersByFilter(System.Linq.Expressions.Expression<Func<Order, bool>> filter)
        {
            using (var c = new SdContext())
            {
                try
                {
                    // The filter is an expression tree translated to SQL, so it may only use
                    // members and calls that Entity Framework can translate.
                    return c.Orders.Include(p => p.Products).Include(x => x.Status).Where(filter).ToList();

                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw new Exception(e.Message);
                }
            }
        }

        public void Delete(int id)
        {
            using (var c = new SdContext())
            {
                // An Id that is not found is ignored, and no error is raised.
                var order = c.Orders.FirstOrDefault(o => o.Id == id);
                if (order != null)
                {
                    c.Orders.Remove(order);
                    c.SaveChanges();
                }
            }
        }


    }
}
