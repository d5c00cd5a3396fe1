/*
 * Data holder for one order line: two order ids, a product id and a quantity, each read and
 * written through an auto-property.
 */
namespace Obdatec
{
    public class OrdertListItem
    {
        public string kbOrderId
        {
            get;
            set;
        }
        public string orderId
        {
            get;
            set;
        }
        public string productId
        {
            get;
            set;
        }
        public int quantity
        {
            get;
            set;
        }
    }
}
