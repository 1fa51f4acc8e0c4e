// Stand-in for the Utage novel engine's asset file manager: keeps the load type it is given.
namespace Utage
{
    public static class AssetFileManager
    {
        public static AssetFileManagerSettings.LoadType LoadType { get; private set; }

        public static void InitLoadTypeSetting(AssetFileManagerSettings.LoadType loadType)
        {
            LoadType = loadType;
        }
    }
}
