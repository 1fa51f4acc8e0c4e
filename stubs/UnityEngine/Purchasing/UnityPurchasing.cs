// Stand-in for Unity IAP's UnityPurchasing and store: billing is available, but a purchase is not paid (declined) unless a test says paid.
// A test sets PaidReceipt to have purchases reported paid with that receipt.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        // Test hook: null = unpaid (the default); a receipt string = purchases succeed with it.
        public static string PaidReceipt;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = builder.products.ConvertAll(d => new Product(d));
            var store = new Store(listener, new ProductCollection(products));
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;
            public Store(IStoreListener l, ProductCollection p) { listener = l; products = p; }
            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (PaidReceipt == null) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                product.receipt = PaidReceipt;
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }

            public void ConfirmPendingPurchase(Product product) { }

            public T GetExtension<T>() where T : IStoreExtension { return default(T); }
        }
    }
}
