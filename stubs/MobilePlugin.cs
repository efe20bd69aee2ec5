// Stand-in for the mobile plugin's ad manager, share sheet and native message box: each prints one
// line of what it was given.
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}

public class UM_AdManager : SA_Singleton<UM_AdManager>
{
    public void StartInterstitialAd()
    {
        System.Console.WriteLine("UM_AdManager.StartInterstitialAd: an interstitial ad is shown");
    }
}

public static class UM_ShareUtility
{
    public static void ShareMedia(string caption, string message, Texture2D texture)
    {
        System.Console.WriteLine("UM_ShareUtility.ShareMedia: " + caption + " | " + message + " | " + texture.width + "x" + texture.height + " image");
    }
}

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message)
    {
        System.Console.WriteLine("MobileNativeMessage: " + title + " | " + message);
    }
}
