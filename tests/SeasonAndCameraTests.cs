/*
 * Checks the Housing scene's seasons, its camera controls and canvas facing, a round trip through
 * the menu, and the character editor's avatar options. Garden() lists the Container's children in
 * order, and Distance measures the camera from the world origin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SeasonAndCameraTests : SceneTest
{
    public SeasonAndCameraTests() : base("Housing")
    {
    }

    private static Transform[] Garden()
    {
        Transform container = GameObject.Find("Container").transform;
        return Enumerable.Range(0, container.childCount).Select(container.GetChild).ToArray();
    }

    private static float Distance => Vector3.Distance(Camera.position, Vector3.zero);

    [Theory]
    [InlineData("1", "Summer", 5, "SummerTree1(Clone) (-16.50, 2.29, -16.37)")]
    [InlineData("2", "Fall", 7, "BigFallTree(Clone) (-17.65, 3.00, -18.71)")]
    [InlineData("3", "Winter", 7, "BigWinterTree(Clone) (-17.65, 3.00, -18.71)")]
    [InlineData("4", "Spring", 7, "BigSpringTree(Clone) (-17.65, 3.00, -18.71)")]
    public void EachSeasonButtonBuildsItsGardenAndMaterials(string button, string season, int pieces, string firstTree)
    {
        Run("click " + button);

        Assert.Equal(pieces, Garden().Length);
        Assert.Equal(firstTree, Garden()[0].name + " " + Garden()[0].position);
        // Layer 2 is the layer that Physics.Raycast skips, so garden pieces never block the
        // mouse's rays.
        Assert.All(Garden(), piece => Assert.Equal(2, piece.gameObject.layer));
        Assert.Equal(season + "Skybox", RenderSettings.skybox.name);
        Assert.Equal(season + "Floor", Material(GameObject.Find("Floor").transform));
        Assert.All(Main.Instance._worldObjects, world => Assert.Equal(season + "WorldObject", world.material.name));
    }

    [Fact]
    public void ALaterSeasonLeavesOnlyItsOwnGarden()
    {
        // Winter's seven pieces and the absence of Summer names show that the earlier garden is
        // replaced, not added to.
        Run("click 1", "click 3");

        Assert.Equal(7, Garden().Length);
        Assert.DoesNotContain(Garden(), piece => piece.name.StartsWith("Summer"));
    }

    [Fact]
    public void PanMovesOverTheGroundWithinTheLimits()
    {
        Run("pan 100 -200");
        // From (0, 10, -10) the pan moves x and z by -0.01 per unit: 100 gives -1 and -200 gives
        // +2. The second pan would reach x 49 and z -58, and is held at 10 and -10.
        Assert.Equal("(-1.00, 10.00, -8.00)", Camera.position.ToString());

        Run("pan -5000 5000");
        Assert.Equal("(10.00, 10.00, -10.00)", Camera.position.ToString());
    }

    [Fact]
    public void OrbitTurnsWithTheMouseAndHoldsPitchWithinItsLimits()
    {
        Run("orbit 50 -20");
        Assert.Equal("(49.00, 10.00, 0.00)", Camera.eulerAngles.ToString());

        // Pitch is held between -80 and 80 degrees; -80 reads back as 280.
        Run("orbit 0 -1000");
        Assert.Equal(80f, Camera.eulerAngles.x, 2);
        Run("orbit 0 1000");
        Assert.Equal(280f, Camera.eulerAngles.x, 2);
    }

    [Fact]
    public void ScrollZoomsWithinTheDistancesAndIgnoresTheDeadZone()
    {
        Run("scroll 0.005");
        Assert.Equal(CameraStart, Camera.position);

        // The start distance is 14.142, and each unit of scroll moves the camera 1/6: 66 gives
        // 3.142 and -90 gives 18.142. Scrolls of 6 and -102, which would reach 2.142 and 20.142,
        // leave the camera where it is.
        Run("scroll 66");
        Assert.Equal(3.142f, Distance, 3);
        Run("scroll 6");
        Assert.Equal(3.142f, Distance, 3);
        Run("scroll -102");
        Assert.Equal(3.142f, Distance, 3);
        Run("scroll -90");
        Assert.Equal(18.142f, Distance, 3);
    }

    [Fact]
    public void ShakesEndWhereTheCameraStoodEvenWhenTheyOverlap()
    {
        // Delete follows the spawn with no frames between, so its shake starts while the spawn's
        // shake runs; together they must still leave the camera at CameraStart.
        Run("click Wall", "click Delete", "frames 20");

        Assert.Equal(CameraStart, Camera.position);
    }

    [Fact]
    public void AShownCanvasFacesTheCameraAfterItMoves()
    {
        Run("click Wall", "frames 20", "pan 300 0", "orbit 40 10");

        Transform canvas = Building.GetChild(0).Find("ObjectCanvas");
        Assert.Equal((Camera.position - canvas.position).normalized.ToString(), canvas.forward.ToString());
    }
}

public class NavigationTests : SceneTest
{
    public NavigationTests() : base("Housing")
    {
    }

    [Fact]
    public void MenuButtonsGoBetweenScenesAndHousingComesBackNew()
    {
        Run("click Wall", "click Place", "click Menu");
        Assert.Equal("MainMenu", Engine.SceneName);
        // Leaving the scene destroys Building; coming back builds an empty one, while the save
        // file keeps the placed piece until Load.
        Assert.Null(GameObject.Find("Building"));

        Run("click CharEditor", "click Menu", "click Housing");
        Assert.Equal(0, Building.childCount);
        Assert.Single(Saved());

        Run("click Load");
        Assert.Equal(1, Building.childCount);
    }
}

public class AvatarTests : SceneTest
{
    public AvatarTests() : base("CharEditor")
    {
    }

    private record struct AvatarDetails(int Style, int Material, string Skin);

    private static AvatarDetails Avatar()
    {
        var avatar = GameObject.Find("Avatar").GetComponent<Sunbox.Avatars.AvatarCustomization>();
        return new AvatarDetails(avatar.FacialHairStyleIndex, avatar.FacialHairMaterialIndex, Material(GameObject.Find("Body").transform));
    }

    [Fact]
    public void AMaleGetsFacialHairWithinTheItemsAndAMaleSkin()
    {
        Run("click Skin2", "click Male");

        AvatarDetails male = Avatar();
        Assert.InRange(male.Style, 0, 2);
        // Each style has its own count of materials (2, 3 and 1), so the material index must stay
        // below the chosen style's count.
        Assert.InRange(male.Material, 0, new[] { 2, 3, 1 }[male.Style] - 1);
        Assert.Equal("MaleSkin2", male.Skin);
    }

    [Fact]
    public void AFemaleGetsNoFacialHairAndAFemaleSkin()
    {
        Run("click Skin1", "click Male", "click Female");

        // Skin1, picked before Male, carries over to the female skin, and switching to Female sets
        // both facial hair indexes to 0.
        Assert.Equal(new AvatarDetails(0, 0, "FemaleSkin1"), Avatar());
    }
}
