// Stand-in for Unity IAP's StandardPurchasingModule and ConfigurationBuilder: keep the products asked for.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        private StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
        public bool useMockBillingSystem { get; set; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        internal string publicKey;

        private ConfigurationBuilder() { }
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }

        /// <summary>
        /// Returns the Google Play configuration whatever T is, so any other T throws
        /// InvalidCastException; Unity IAP returns the configuration for T.
        /// </summary>
        public T Configure<T>() where T : IStoreConfiguration { return (T)(object)new GooglePlayConfiguration(this); }

        private class GooglePlayConfiguration : IGooglePlayConfiguration
        {
            private readonly ConfigurationBuilder builder;
            public GooglePlayConfiguration(ConfigurationBuilder b) { builder = b; }
            public void SetPublicKey(string key) { builder.publicKey = key; }
        }
    }
}
