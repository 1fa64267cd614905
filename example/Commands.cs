using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Sunbox.Avatars;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Turns typed commands into mouse and button input, each running at least one frame.
/// </summary>
public static class Commands
{
    public static void Start(string saveFolder)
    {
        Application.persistentDataPath = Directory.CreateDirectory(saveFolder).FullName;
        Mouse.current = new Mouse();
        Engine.BuildScene = Scenes.Build;
        Engine.Load("MainMenu");
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Mouse mouse = Mouse.current;
        switch (words.FirstOrDefault())
        {
            case "click":
                string name = string.Join(' ', words.Skip(1));
                mouse.leftButton = false;
                Engine.Frame(() =>
                {
                    Button button = GameObject.Find(name)?.GetComponent<Button>();
                    if (button == null)
                    {
                        Console.WriteLine($"no button {name} here");
                    }
                    button?.onClick.Invoke();
                });
                break;
            case "press":
            case "drag":
                Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), 0f, Number(words[2])));
                mouse.position = new Vector2(screen.x, screen.y);
                mouse.leftButton = true;
                Engine.Frame();
                break;
            case "release":
                mouse.leftButton = false;
                Engine.Frame();
                break;
            case "pan":
            case "orbit":
                bool pan = words[0] == "pan";
                mouse.middleButton = pan;
                mouse.rightButton = !pan;
                mouse.delta = new Vector2(Number(words[1]), Number(words[2]));
                Engine.Frame();
                mouse.middleButton = mouse.rightButton = false;
                mouse.delta = default;
                Engine.Frame();
                break;
            case "scroll":
                mouse.scroll = new Vector2(0f, Number(words[1]));
                Engine.Frame();
                mouse.scroll = default;
                break;
            case "frames":
                for (int i = 0; i < int.Parse(words[1]); i++)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                Engine.Frame();
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    private static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        if (Engine.SceneName == "Housing")
        {
            Transform building = GameObject.Find("Building").transform;
            for (int i = 0; i < building.childCount; i++)
            {
                Transform piece = building.GetChild(i);
                Transform body = piece.Find("Object");
                bool held = BuildingSystem.objectToPlace != null && BuildingSystem.objectToPlace.transform == piece;
                bool canvas = piece.Find("ObjectCanvas").gameObject.activeSelf;
                Console.WriteLine($"piece {piece.name} at {body.position} turned {body.eulerAngles} material {body.GetComponent<Renderer>().material.name}, {(held ? "held" : "not held")}, canvas {(canvas ? "shown" : "hidden")}");
            }
            Transform garden = GameObject.Find("Container").transform;
            for (int i = 0; i < garden.childCount; i++)
            {
                Console.WriteLine($"garden {garden.GetChild(i).name} at {garden.GetChild(i).position} layer {garden.GetChild(i).gameObject.layer}");
            }
            string worldObjects = string.Join(", ", Main.Instance._worldObjects.Select(r => r.material.name));
            Console.WriteLine($"skybox {RenderSettings.skybox?.name ?? "none"}, floor {GameObject.Find("Floor").GetComponent<Renderer>().material.name}, world objects {worldObjects}");
            Transform camera = Camera.main.transform;
            Console.WriteLine($"camera at {camera.position} turned {camera.eulerAngles}");
            Console.WriteLine($"delete sound played {GameObject.Find("BuildingSystem").GetComponent<AudioSource>().timesPlayed} times");
            Console.WriteLine("save file " + Path.Combine(Application.persistentDataPath, $"savefile{Scenes.SaveDataId}.json"));
        }
        else if (Engine.SceneName == "CharEditor")
        {
            GameObject avatar = GameObject.Find("Avatar");
            AvatarCustomization details = avatar.GetComponent<AvatarCustomization>();
            Console.WriteLine($"avatar facial hair style {details.FacialHairStyleIndex} material {details.FacialHairMaterialIndex}, skin {avatar.GetComponentInChildren<SkinnedMeshRenderer>().material?.name ?? "none"}");
        }
    }
}
