/*
 * Carries one item's fields from FormItem to PropertyDb.InsertItem, which either adds or updates
 * the item.
 */
using System;

namespace HomeInventoryChecklist.Core {
    public class ItemDetails {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime PurchaseDate { get; set; }
        public decimal PurchasePrice { get; set; }
        public int RoomType { get; set; }
    }
}
