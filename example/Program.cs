// Plays the engine's host: builds the scene, then runs one command a line from standard input until
// it ends. An argument may name the platform (IPhonePlayer, Android, OSXEditor); Android is the default.
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        RuntimePlatform platform = RuntimePlatform.Android;
        if (args.Length > 0 && !System.Enum.TryParse(args[0], out platform))
        {
            System.Console.WriteLine("unknown platform: " + args[0]);
            return;
        }
        Scene scene = Scene.Build(platform);
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            scene.Run(line);
        }
    }
}
