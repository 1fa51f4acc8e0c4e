// Stand-in for the Utage novel engine's asset file settings (the load type enum).
namespace Utage
{
    public class AssetFileManagerSettings
    {
        public enum LoadType { Local, Server }
    }
}
