using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: loads the scene, then runs its frames from typed commands, one a line: click X Y
/// (cell column X, row Y), press NAME (a UI button) and wait S (seconds). The screen prints after
/// each; end of input or the game's own quit ends it.
/// </summary>
public static class Program
{
    public static void Main()
    {
        string theLine;

        SceneHost.LoadScene(GameScene.Build);
        Console.WriteLine(GameScene.GetScreen());

        while ((SceneHost.hasQuit == false) && ((theLine = Console.ReadLine()) != null))
        {
            string[] theWords = theLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            bool theDone = false;

            if ((theWords.Length == 3) && (theWords[0] == "click") && int.TryParse(theWords[1], out int theX) && int.TryParse(theWords[2], out int theY))
            {
                SceneHost.Click(theX, theY);
                theDone = true;
            }
            else if ((theWords.Length == 2) && (theWords[0] == "press"))
            {
                theDone = GameScene.Press(theWords[1]);
            }
            else if ((theWords.Length == 2) && (theWords[0] == "wait") && float.TryParse(theWords[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float theSeconds))
            {
                SceneHost.RunFrames(theSeconds);
                theDone = true;
            }

            Console.WriteLine((theDone == true) ? GameScene.GetScreen() : "? not done: " + theLine);
        }
    }
}
