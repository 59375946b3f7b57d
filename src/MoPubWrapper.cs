/*
 * Passes initialization straight through to MoPub.Initialize.
 */
namespace FenvaZo
{
    static class MoPubWrapper
    {
        public static void InitializeMoPubManager()
        {
            MoPub.Initialize();
        }
    }
}
