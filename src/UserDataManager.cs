using UnityEngine;

/// <summary>
/// Keeps the player's data in one file under Application.persistentDataPath.
/// </summary>
public class UserDataManager : MonoBehaviour
{
    private const string itsFileName = "UserData.bin";

    /// <summary>
    /// Returns null when nothing has been saved.
    /// </summary>
    public byte[] ReadBytes()
    {
        string thePath = GetPath();
        byte[] theBytes = null;

        if (System.IO.File.Exists(thePath) == true)
        {
            theBytes = System.IO.File.ReadAllBytes(thePath);
        }

        return theBytes;
    }

    public void WriteBytes(byte[] theBytes)
    {
        System.IO.File.WriteAllBytes(GetPath(), theBytes);
    }

    private string GetPath()
    {
        return System.IO.Path.Combine(Application.persistentDataPath, itsFileName);
    }
}
