// Stand-in for Unity IAP's Product, ProductDefinition and ProductCollection.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
        public string id { get; }
        public ProductType type { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; }
        /// <summary>
        /// Every product starts available, whatever the store says; Unity IAP sets this from the
        /// store's product list.
        /// </summary>
        public bool availableToPurchase { get; internal set; } = true;
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    public class ProductCollection
    {
        private readonly List<Product> list = new List<Product>();
        internal ProductCollection(IEnumerable<Product> products) { list.AddRange(products); }
        public Product[] all { get { return list.ToArray(); } }
        public Product WithID(string id) { return list.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; }
    }
}
