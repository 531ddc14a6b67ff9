/*
 * Checks order totals and mapping without a database. It covers the sum in OrderOkcModel, the
 * round trip through OrderMapper from entity to DTO and back, and the names
 * ResponsePaymentAnalyzer gives the register's payment types.
 */
using Business.Concrete.Mappings;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Helpers;
using Entity.Concrete.DbModels;
using Entity.Concrete.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ObleNo.Tests
{
    public class OrderModelTests
    {
        [Fact]
        public void OrderOkcModel_SumsUnitPriceTimesQuantity()
        {
            var dto = new OrderDto
            {
                Products = new List<OrderProductDto>
                {
                    new OrderProductDto { UnitPrice = 12.50m, Quantity = 2 },
                    new OrderProductDto { UnitPrice = 4.00m, Quantity = 0.5 },
                }
            };
            // OrderSum adds UnitPrice × Quantity over the products: 12.50 × 2 + 4.00 × 0.5 =
            // 27.00. An empty product list gives 0.
            Assert.Equal(27.00m, new OrderOkcModel(dto).OrderSum);
            Assert.Equal(0m, new OrderOkcModel(new OrderDto { Products = new List<OrderProductDto>() }).OrderSum);
        }

        [Fact]
        public void OrderMapper_RoundTripsAnOrderWithItsProducts()
        {
            // Every mapped field gets its own distinct value, so a field dropped or swapped in
            // either direction shows in the compare.
            var order = new Order
            {
                Id = 3, Note = "masa 4", OrderNumber = "S-3", StatusId = 2, Status = new OrderStatus { Id = 2 }, Date = new DateTime(2026, 12, 1), Time = new TimeSpan(12, 30, 0),
                Products = new List<OrderProduct>
                {
                    new OrderProduct { Id = 9, Name = "ÇAY", UnitPrice = 5m, Quantity = 3, Total = 15m, Tax = 10, Barcode = "869", Cost = 2m, UnitName = "ADET", OrderId = 3, Discount = 0.5 }
                }
            };
            var dto = OrderMapper.ToDto(order);
            var back = OrderMapper.ToEntity(dto);

            // The object arrays compare boxed values, so each expected entry must have the same
            // type as the property it is checked against.
            Assert.Equal(new object[] { 3, "masa 4", "S-3", 2, order.Date, order.Time }, new object[] { back.Id, back.Note, back.OrderNumber, back.StatusId, back.Date, back.Time });
            var p = back.Products.Single();
            // Quantity and Discount are doubles, hence 3.0 and 0.5; a plain 3 would box as int and
            // not equal the double.
            Assert.Equal(new object[] { 9, "ÇAY", 5m, 3.0, 15m, 10, "869", 2m, "ADET", 3, 0.5 }, new object[] { p.Id, p.Name, p.UnitPrice, p.Quantity, p.Total, p.Tax, p.Barcode, p.Cost, p.UnitName, p.OrderId, p.Discount });
            // The DTO carries the product's Tax under the name TaxRate.
            Assert.Equal(10, dto.Products.Single().TaxRate);
        }

        [Theory]
        [InlineData("EFTPOS", "KREDİ KARTI")]
        [InlineData("NAKİT", "NAKİT")]
        [InlineData(null, "NAKİT")]
        public void ResponsePaymentAnalyzer_MapsRegisterPaymentNames(string definition, string expected)
        {
            // EFTPOS maps to KREDİ KARTI, while NAKİT and null both map to NAKİT.
            Assert.Equal(expected, ResponsePaymentAnalyzer.ToTypeName(definition));
        }
    }
}
