// Stand-in for Unity IAP's store extension interfaces (no store-specific extension here).
namespace UnityEngine.Purchasing
{
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { }
    public interface IStoreConfiguration { }
    public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }
}
