/*
 * Base for the scene tests: each instance gets its own save folder, opens the named scene from the
 * menu, and deletes the folder when disposed; the helpers read the live scene and the save file.
 */
using System;
using System.IO;
using BuildingStructs;
using UnityEngine;

/// <summary>
/// Starts the example in a new save folder, opens the scene from MainMenu, and runs commands as a
/// user types them.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected static readonly Vector3 CameraStart = new Vector3(0f, 10f, -10f);

    private readonly string _saveFolder = Path.Combine(Path.GetTempPath(), "housing-" + Guid.NewGuid());

    protected SceneTest(string scene)
    {
        // Statics outlive a test in this process, so a wall material chosen by an earlier test is
        // cleared before the scene starts.
        WallMats._canChange = false;
        Commands.Start(_saveFolder);
        Run("click " + scene);
    }

    public void Dispose() => Directory.Delete(_saveFolder, true);

    protected string SaveFile => Path.Combine(_saveFolder, "savefile1.json");
    /// <summary>
    /// Reread on every call, so it reflects the last save written.
    /// </summary>
    protected ObjectData[] Saved() => JsonUtility.FromJson<SaveData>(File.ReadAllText(SaveFile)).objectDataList.ToArray();

    protected static Transform Camera => UnityEngine.Camera.main.transform;
    protected static Transform Building => GameObject.Find("Building").transform;
    /// <summary>
    /// Pieces are numbered in Building's child order.
    /// </summary>
    protected static Transform Body(int piece) => Building.GetChild(piece).Find("Object");
    protected static PlaceableObject Placeable(int piece) => Building.GetChild(piece).GetComponent<PlaceableObject>();
    protected static bool CanvasShows(int piece) => Building.GetChild(piece).Find("ObjectCanvas").gameObject.activeSelf;
    protected static string Material(Transform body) => body.GetComponent<Renderer>().material.name;

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    /// <summary>
    /// What the commands print, the engine's log among it.
    /// </summary>
    protected static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run(commands);
        }
        finally
        {
            // Restored in finally, so a throwing command cannot leave the console captured for
            // later tests.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
