/*
 * Plain order record pairing an item id and customer id with a quantity.
 */
namespace OSP.Models
{
    public class Order
    {
        public int ItemId { get; set; }
        public int CustomerId { get; set; }
        public int Quantity { get; set; }
    }
}
