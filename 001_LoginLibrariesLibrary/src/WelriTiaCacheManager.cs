namespace Login.Libraries.Library
{
    /// <summary>
    /// Singleton holder for the shared cache. The private constructor forces all access through
    /// Instance.
    /// </summary>
    public class WelriTiaCacheManager
    {
        private WelriTiaCache _Cache;

        private WelriTiaCacheManager()
        {

        }

        /// <summary>
        /// The cache is created on first access. This is not synchronised, so two threads reaching
        /// this at once could each create one.
        /// </summary>
        public WelriTiaCache DataCache
        {
            get
            {
                if (_Cache == null)
                {
                    _Cache = new WelriTiaCache();
                }

                return _Cache;
            }
        }

        public static readonly WelriTiaCacheManager instance = new WelriTiaCacheManager();

        public static WelriTiaCacheManager Instance
        {
            get { return instance; }
        }
    }
}
