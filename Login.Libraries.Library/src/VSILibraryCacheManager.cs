/*
 * Holds one shared VSILibraryCache for the process: a single static instance is created when the
 * type loads, and its cache is created on the first read of DataCache and reused after that.
 */
namespace Login.Libraries.Library
{
    public class VSILibraryCacheManager
    {
        private VSILibraryCache _Cache;

        private VSILibraryCacheManager()
        {

        }

        public VSILibraryCache DataCache
        {
            get
            {
                if (_Cache == null)
                {
                    _Cache = new VSILibraryCache();
                }

                return _Cache;
            }
        }

        public static readonly VSILibraryCacheManager instance = new VSILibraryCacheManager();

        public static VSILibraryCacheManager Instance
        {
            get { return instance; }
        }
    }
}
