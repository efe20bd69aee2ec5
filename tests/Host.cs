using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs of the game as example/ hosts them, and the commands that drive them.</summary>
public static class Host
{
    /// <summary>A first run: no stored preferences.</summary>
    public static Scene New(string lang = "en_US.UTF-8", RuntimePlatform platform = RuntimePlatform.Android)
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-PlayerPrefs.txt");
        File.Delete(PlayerPrefs.path);
        return Again(lang, platform);
    }

    /// <summary>A later run on the same preferences, its statics as fresh as in a new process.</summary>
    public static Scene Again(string lang = "en_US.UTF-8", RuntimePlatform platform = RuntimePlatform.Android)
    {
        System.Environment.SetEnvironmentVariable("LANG", lang);
        typeof(Translator).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        UnityEngine.Random.InitState(7);
        return Scene.Build(platform);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Do(this Scene scene, params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter before = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                scene.Run(command);
            }
        }
        finally
        {
            System.Console.SetOut(before);
        }
        return output.ToString();
    }

    public static string[] Times(int count, string command)
    {
        return Enumerable.Repeat(command, count).ToArray();
    }

    /// <summary>The track's speed in the next frame, from the ground that does not recycle in it.</summary>
    public static float Speed(Scene scene)
    {
        float z1 = scene.game.ground1.transform.position.z;
        float z2 = scene.game.ground2.transform.position.z;
        scene.Do("frames 1");
        return System.Math.Max(z1 - scene.game.ground1.transform.position.z, z2 - scene.game.ground2.transform.position.z) / Scene.FrameLength;
    }

    public static void UntilRecycled(Scene scene, GameObject ground)
    {
        for (int i = 0; i < 3000; i++)
        {
            float z = ground.transform.position.z;
            scene.Do("frames 1");
            if (ground.transform.position.z > z)
            {
                return;
            }
        }
        Assert.Fail("the ground never recycled");
    }

    public static void UntilStarShown(Scene scene)
    {
        for (int i = 0; i < 6000 && GameObject.FindGameObjectsWithTag("Star").Length == 0; i++)
        {
            scene.Do("frames 1");
        }
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Star"));
    }
}
