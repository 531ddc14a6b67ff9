/*
 * Plain data holder pairing an int id with a baslikAdi string.
 */
using System;

namespace dataAccessLayer
{
    public class kisaYolBaslik
    {
        public int id { get; set; }
        public String baslikAdi { get; set; } 
        public kisaYolBaslik()
        {
        }
    }
}
