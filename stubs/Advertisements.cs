// Stand-in for Unity's ad service: ready once initialized; showing an ad prints one line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            System.Console.WriteLine("Advertisement.Show: an ad is shown");
        }
    }
}
