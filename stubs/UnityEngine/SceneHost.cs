// Stand-in for the Unity engine.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;
/// <summary>
/// The host's own part: loads a scene, runs frames, presses the pointer, and sets serialized
/// fields as a scene file does.
/// </summary>
public static class SceneHost
{
    private class Routine
    {
        public MonoBehaviour itsOwner;
        public System.Collections.IEnumerator itsBody;
        public int itsFrame;
        public float itsTime;
        public System.Func<bool> itsWhile;
    }

    internal static List<GameObject> itsObjects = new List<GameObject>();
    internal static List<Component> itsDestroyed = new List<Component>();
    private static List<Routine> itsRoutines = new List<Routine>();
    private static bool itsLoading;

    public static bool hasQuit => Application.itsQuit;

    /// <summary>
    /// theBuild makes the scene's objects; then every active script gets Awake, then Start.
    /// </summary>
    public static void LoadScene(System.Action theBuild)
    {
        itsObjects.Clear();
        itsDestroyed.Clear();
        itsRoutines.Clear();
        Time.itsFrame = 0;
        Application.itsQuit = false;

        itsLoading = true;
        theBuild();
        itsLoading = false;

        Wake();
        RunFrame();
    }

    /// <summary>
    /// Runs frames for theSeconds of simulated time, or until the game quits.
    /// </summary>
    public static void RunFrames(float theSeconds)
    {
        int theEnd = Time.itsFrame + (int)System.Math.Round(theSeconds / Time.deltaTime);

        while ((Time.itsFrame < theEnd) && (Application.itsQuit == false))
        {
            RunFrame();
        }
    }

    /// <summary>
    /// Presses the left button at the screen point for a frame, then releases it for a frame.
    /// </summary>
    public static void Click(float theX, float theY)
    {
        Input.mousePosition = new Vector3(theX, theY, 0.0f);
        Input.itsDown[0] = true;
        Input.itsHeld[0] = true;
        RunFrame();

        Input.itsHeld[0] = false;
        Input.itsUp[0] = true;
        RunFrame();
    }

    /// <summary>
    /// Keeps a built object out of the scene, as a prefab asset is, for Instantiate to copy.
    /// </summary>
    public static void KeepAsPrefab(GameObject theObject)
    {
        itsObjects.Remove(theObject);

        foreach (Transform theChild in theObject.transform.itsChildren)
        {
            KeepAsPrefab(theChild.gameObject);
        }
    }

    public static void SetField(object theTarget, string theName, object theValue)
    {
        theTarget.GetType().GetField(theName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(theTarget, theValue);
    }

    /// <summary>
    /// Awake for the scripts of active objects that have not had it, but not while a scene loads.
    /// </summary>
    internal static void Wake()
    {
        if (itsLoading == false)
        {
            foreach (MonoBehaviour theScript in Scripts(false))
            {
                if (theScript.itsAwoken == false)
                {
                    theScript.itsAwoken = true;
                    theScript.Send("Awake");
                }
            }
        }
    }

    internal static GameObject Clone(GameObject theOriginal, Transform theParent)
    {
        GameObject theClone = new GameObject(theOriginal.name);

        theClone.transform.SetParent(theParent);
        CopyFields(theOriginal.transform, theClone.transform);

        foreach (Component theComponent in theOriginal.itsComponents)
        {
            if ((theComponent is Transform) == false)
            {
                CopyFields(theComponent, theClone.Attach((Component)System.Activator.CreateInstance(theComponent.GetType())));
            }
        }

        foreach (Transform theChild in theOriginal.transform.itsChildren)
        {
            Clone(theChild.gameObject, theClone.transform);
        }

        return theClone;
    }

    internal static void StartRoutine(MonoBehaviour theOwner, System.Collections.IEnumerator theBody)
    {
        Routine theRoutine = new Routine { itsOwner = theOwner, itsBody = theBody };

        itsRoutines.Add(theRoutine);
        Step(theRoutine);
    }

    private static void CopyFields(object theFrom, object theTo)
    {
        for (System.Type theType = theFrom.GetType(); theType != null; theType = theType.BaseType)
        {
            foreach (FieldInfo theField in theType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (theField.IsDefined(typeof(SerializeField)) == true)
                {
                    theField.SetValue(theTo, theField.GetValue(theFrom));
                }
            }
        }
    }

    /// <summary>
    /// The scripts of active objects; with theAwoken, the enabled ones that had Awake.
    /// </summary>
    private static List<MonoBehaviour> Scripts(bool theAwoken)
    {
        List<MonoBehaviour> theScripts = new List<MonoBehaviour>();

        foreach (GameObject theObject in itsObjects)
        {
            if (theObject.activeInHierarchy == true)
            {
                foreach (Component theComponent in theObject.itsComponents)
                {
                    if ((theComponent is MonoBehaviour theScript) && ((theAwoken == false) || ((theScript.enabled == true) && (theScript.itsAwoken == true))))
                    {
                        theScripts.Add(theScript);
                    }
                }
            }
        }

        return theScripts;
    }

    private static void RunFrame()
    {
        foreach (MonoBehaviour theScript in Scripts(true))
        {
            if (theScript.itsStarted == false)
            {
                theScript.itsStarted = true;
                theScript.Send("Start");
            }
        }

        foreach (MonoBehaviour theScript in Scripts(true))
        {
            if (theScript.itsStarted == true)
            {
                theScript.Send("Update");
            }
        }

        // A coroutine ends with its script, or when its object is inactive.
        itsRoutines.RemoveAll(theRoutine => (theRoutine.itsOwner.itsDestroyed == true) || (theRoutine.itsOwner.gameObject.activeInHierarchy == false));

        foreach (Routine theRoutine in itsRoutines.ToArray())
        {
            if ((theRoutine.itsFrame <= Time.itsFrame) && (theRoutine.itsTime <= Time.time) && ((theRoutine.itsWhile == null) || (theRoutine.itsWhile() == false)))
            {
                Step(theRoutine);
            }
        }

        foreach (Component theComponent in itsDestroyed)
        {
            theComponent.itsDestroyed = true;
            theComponent.gameObject.itsComponents.Remove(theComponent);
        }

        itsDestroyed.Clear();
        System.Array.Clear(Input.itsDown);
        System.Array.Clear(Input.itsUp);
        Time.itsFrame++;
    }

    /// <summary>
    /// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time, WaitWhile
    /// while its condition holds.
    /// </summary>
    private static void Step(Routine theRoutine)
    {
        if (theRoutine.itsBody.MoveNext() == false)
        {
            itsRoutines.Remove(theRoutine);
        }
        else
        {
            object theYield = theRoutine.itsBody.Current;

            theRoutine.itsFrame = Time.itsFrame + 1;
            theRoutine.itsTime = (theYield is WaitForSeconds theWait) ? Time.time + theWait.itsSeconds : 0.0f;
            theRoutine.itsWhile = (theYield is WaitWhile theWhile) ? theWhile.itsCondition : null;
        }
    }
}
