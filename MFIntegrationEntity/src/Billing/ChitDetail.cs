/*
 * Describes one chit line item, with every value, quantity and price included, kept as a string.
 * The full constructor fills six fields; OverrideDescription is only set afterwards through its
 * property.
 */
using System.Runtime.Serialization;

namespace MFIntegrationEntity.Billing
{
    [DataContract]
    public class ChitDetail
    {
        public ChitDetail()
        {
        }

        /// <summary>
        /// Arguments map to properties in order, and nothing is parsed or checked, so a qty of
        /// "abc" is stored as given.
        /// </summary>
        public ChitDetail(string itemArea, string salesItem, string qty, string price, string itemID, string overridePrice)
        {
            ItemArea = itemArea;
            SalesItem = salesItem;
            Qty = qty;
            Price = price;
            ItemID = itemID;
            OverridePrice = overridePrice;
        }
        [DataMember]
        public string ItemArea { get; set; }

        [DataMember]
        public string SalesItem { get; set; }

        [DataMember]
        public string Qty { get; set; }

        [DataMember]
        public string Price { get; set; }

        [DataMember]
        public string ItemID { get; set; }

        [DataMember]
        public string OverridePrice { get; set; }

      [DataMember]
      public string OverrideDescription { get; set; }
    }
}
