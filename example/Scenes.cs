using System;
using System.Linq;
using System.Reflection;
using Sunbox.Avatars;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that each scene's scripts look up or are handed, wired as the
/// scene's inspector would wire them. Art is a blank placeholder: a box and a named material.
/// </summary>
public static class Scenes
{
    public const int SaveDataId = 1;

    private static readonly string[] GardenPrefabs =
    {
        "SummerTree1", "SummerTree2", "SummerChair", "BigFallTree", "SmallFallTree", "TulipRed", "Pumpkin",
        "BigWinterTree", "SmallWinterTree", "DeadWinterTree", "WinterPineTree", "Sleigh",
        "BigSpringTree", "SmallSpringTree", "PupleTulip", "Log",
    };

    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMenu":
                LoadMenu menu = new GameObject("LoadMenu").AddComponent<LoadMenu>();
                UiButton("Housing", menu.Housing);
                UiButton("CharEditor", menu.CharCreator);
                break;
            case "Housing":
                Housing();
                break;
            case "CharEditor":
                CharEditor();
                break;
        }
    }

    private static void Housing()
    {
        var wood = new Material("Wood");
        Material[] wallMaterials = { new Material("Brick"), new Material("Plaster"), new Material("Stone") };
        GameObject[] pieces = { Piece("Wall", new Vector3(0.8f, 1f, 0.2f), wood, true), Piece("Table", new Vector3(0.8f, 0.6f, 0.8f), wood, false) };
        var blank = new Material("Blank");
        GameObject[] garden = GardenPrefabs.Select(name => Engine.Prefab(Box(name, null, Vector3.zero, new Vector3(1f, 1f, 1f), blank))).ToArray();
        Material[] seasonMaterials = new[] { "Summer", "Fall", "Winter", "Spring" }
            .SelectMany(season => new[] { season + "Skybox", season + "Floor", season + "WorldObject" })
            .Select(name => new Material(name)).ToArray();

        var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
        cameraObject.transform.position = new Vector3(0f, 10f, -10f);
        cameraObject.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
        cameraObject.AddComponent<Camera>();
        var cameraMovement = cameraObject.AddComponent<CameraMovement>();

        Grid grid = new GameObject("Grid").AddComponent<Grid>();
        Box("Floor", null, new Vector3(0f, -0.5f, 0f), new Vector3(40f, 1f, 40f), new Material("Floor"));
        var container = new GameObject("Container");
        var building = new GameObject("Building");

        var managerObject = new GameObject("ObjectManager") { layer = LayerMask.NameToLayer("Ignore Raycast") };
        managerObject.transform.position = new Vector3(0f, 1f, 0f);
        var buildArea = managerObject.AddComponent<BoxCollider>();
        buildArea.isTrigger = true;
        buildArea.size = new Vector3(20f, 2f, 20f);
        var manager = managerObject.AddComponent<ObjectManager>();
        Set(manager, "saveDataid", SaveDataId);
        Set(manager, "buildContainer", building.transform);

        var systemObject = new GameObject("BuildingSystem");
        var deleteAudio = systemObject.AddComponent<AudioSource>();
        var system = systemObject.AddComponent<BuildingSystem>();
        system.gridLayout = grid;
        Set(system, "prefabsList", pieces.ToList());
        Set(system, "objectParent", building);
        Set(system, "camMovement", cameraMovement);
        Set(system, "deleteAudio", deleteAudio);

        var holder = new GameObject("PrefabHolder").AddComponent<PrefabHolder>();
        Set(holder, "prefabs", pieces.Concat(garden).ToList());
        Set(holder, "materials", wallMaterials.Concat(seasonMaterials).Append(wood).ToList());

        var main = new GameObject("Main").AddComponent<Main>();
        Set(main, "_buttons", new[] { "1", "2", "3", "4" }.Select(name => UiButton(name, null)).ToArray());
        Set(main, "_container", container);
        Set(main, "_floorMats", wallMaterials);
        var worldMaterial = new Material("WorldObject");
        main._worldObjects = new[]
        {
            Box("House", null, new Vector3(0f, 1.5f, 14f), new Vector3(8f, 3f, 4f), worldMaterial).GetComponent<Renderer>(),
            Box("Shed", null, new Vector3(-14f, 1f, 0f), new Vector3(3f, 2f, 3f), worldMaterial).GetComponent<Renderer>(),
        };

        foreach (GameObject piece in pieces)
        {
            UiButton(piece.name, () => system.InitializeWithObject(piece));
        }
        for (int i = 0; i < wallMaterials.Length; i++)
        {
            int index = i;
            UiButton(wallMaterials[i].name, () => main.SelectMat(index));
        }
        UiButton("Load", manager.LoadBuilding);
        UiButton("Menu", main.ReturnToMenu);
    }

    /// <summary>
    /// The avatar asset would call the factories; here "Male" and "Female" do, with the skin that
    /// "Skin0" to "Skin2" pick.
    /// </summary>
    private static void CharEditor()
    {
        LoadMenu menu = new GameObject("LoadMenu").AddComponent<LoadMenu>();
        UiButton("Menu", menu.MenuScene);
        var avatarBase = new GameObject("Avatar");
        var avatar = avatarBase.AddComponent<AvatarCustomization>();
        var body = new GameObject("Body");
        body.transform.SetParent(avatarBase.transform);
        var bodyRenderer = body.AddComponent<SkinnedMeshRenderer>();
        var references = new AvatarReferences
        {
            MaleSkinMaterials = Materials("MaleSkin", 3),
            FemaleSkinMaterials = Materials("FemaleSkin", 3),
            FacialHairItems = new[] { 2, 3, 1 }.Select((count, i) => new FacialHairItem { Variations = Materials($"Beard{i}Colour", count) }).ToArray(),
        };
        int skin = 0;
        for (int i = 0; i < 3; i++)
        {
            int index = i;
            UiButton("Skin" + i, () => skin = index);
        }
        UiButton("Male", () => MakeAvatar(new MaleAvatarFactory(references, avatarBase, bodyRenderer), avatar, skin));
        UiButton("Female", () => MakeAvatar(new FemaleAvatarFactory(references, avatarBase, bodyRenderer), avatar, skin));
    }

    private static void MakeAvatar(IAvatarFactory factory, AvatarCustomization avatar, int skin)
    {
        factory.ApplyGenderSpecifics(avatar);
        factory.GetBodyRenderer().material = factory.GetSkinMaterial(skin);
    }

    private static Material[] Materials(string prefix, int count) =>
        Enumerable.Range(0, count).Select(i => new Material(prefix + i)).ToArray();

    /// <summary>
    /// A piece: its root with PlaceableObject, the "Object" child that is clicked and dragged, and
    /// the "ObjectCanvas" child with its four buttons.
    /// </summary>
    private static GameObject Piece(string name, Vector3 size, Material material, bool wall)
    {
        var root = new GameObject(name);
        GameObject body = Box("Object", root.transform, new Vector3(0f, size.y / 2f, 0f), size, material);
        body.tag = "PlaceableObject";
        var placed = body.AddComponent<PlacedObject>();
        if (wall)
        {
            body.AddComponent<WallMats>();
        }
        var canvas = new GameObject("ObjectCanvas");
        canvas.transform.SetParent(root.transform);
        canvas.transform.localPosition = new Vector3(0f, size.y + 0.5f, 0f);
        canvas.AddComponent<CanvasLookAt>();
        Button[] buttons = new[] { "Place", "Rotate", "Cancel", "Delete" }.Select(button => UiButton(button, null, canvas.transform)).ToArray();
        Set(canvas.AddComponent<ObjectButtons>(), "_buttons", buttons);
        Set(placed, "parent", root.AddComponent<PlaceableObject>());
        Set(placed, "_canvas", canvas);
        return Engine.Prefab(root);
    }

    private static GameObject Box(string name, Transform parent, Vector3 localPosition, Vector3 size, Material material)
    {
        var box = new GameObject(name);
        box.transform.SetParent(parent);
        box.transform.localPosition = localPosition;
        box.AddComponent<BoxCollider>().size = size;
        box.AddComponent<Renderer>().material = material;
        return box;
    }

    private static Button UiButton(string name, Action onClick, Transform parent = null)
    {
        var button = new GameObject(name);
        button.transform.SetParent(parent);
        Button component = button.AddComponent<Button>();
        if (onClick != null)
        {
            component.onClick.AddListener(onClick);
        }
        return component;
    }

    /// <summary>
    /// Sets a serialized field, public or not, as the inspector does.
    /// </summary>
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
