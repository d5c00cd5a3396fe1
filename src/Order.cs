/*
 * Data holder for an order response: a list of order items.
 */
using System.Collections.Generic;
namespace Obdatec
{
    public class Order
    {
        public List<OrdertListItem> ordertList
        {
            get;
            set;
        }
    }
}
