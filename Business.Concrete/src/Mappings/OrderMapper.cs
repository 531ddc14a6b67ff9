/*
 * Converts orders between the database entity and the DTO, copying each field and mapping every
 * order product into a new list. The product tax field is called Tax on the entity and TaxRate on
 * the DTO.
 */
using Entity.Concrete.DbModels;
using Entity.Concrete.Dtos;
using System.Linq;

namespace Business.Concrete.Mappings
{
    public static class OrderMapper
    {
        public static OrderDto ToDto(Order order)
        {
            // Status is assigned directly from the entity's Status, and a null Products collection
            // makes Select throw ArgumentNullException.
            return new OrderDto
            {
                Id = order.Id,
                Note = order.Note,
                Date = order.Date,
                Time = order.Time,
                OrderNumber = order.OrderNumber,
                Status = order.Status,
                Products = order.Products.Select(x => new OrderProductDto
                {
                    Id = x.Id,
                    Name = x.Name,
                    UnitPrice = x.UnitPrice,
                    UnitName = x.UnitName,
                    Quantity = x.Quantity,
                    Barcode = x.Barcode,
                    Cost = x.Cost,
                    Total = x.Total,
                    TaxRate = x.Tax,
                    OrderId = x.OrderId,
                    Discount = x.Discount
                }).ToList()
            };
        }

        public static Order ToEntity(OrderDto orderDto)
        {
            // Only Status.Id is kept, as StatusId, so the DTO's Status must be non-null, and no
            // Status object is assigned to the new entity here.
            return new Order
            {
                Id = orderDto.Id,
                Note = orderDto.Note,
                Date = orderDto.Date,
                Time = orderDto.Time,
                OrderNumber = orderDto.OrderNumber,
                StatusId = orderDto.Status.Id,
                Products = orderDto.Products.Select(x => new OrderProduct
                {
                    Id = x.Id,
                    Name = x.Name,
                    UnitPrice = x.UnitPrice,
                    UnitName = x.UnitName,
                    Quantity = x.Quantity,
                    Barcode = x.Barcode,
                    Cost = x.Cost,
                    Total = x.Total,
                    Tax = x.TaxRate,
                    OrderId = x.OrderId,
                    Discount = x.Discount
                }).ToList()
            };
        }
    }
}
