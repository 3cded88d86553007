// Stand-in for the Unity engine.
namespace UnityEngine;
public static class Application
{
    internal static bool itsQuit;

    public static bool isEditor => false;

    /// <summary>
    /// The folder that the environment variable PERSISTENT_DATA_PATH names, else the current one.
    /// </summary>
    public static string persistentDataPath => System.Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? System.IO.Directory.GetCurrentDirectory();

    /// <summary>
    /// Ends SceneHost's frame loop.
    /// </summary>
    public static void Quit()
    {
        itsQuit = true;
    }
}
