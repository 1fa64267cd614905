/*
 * Drives the Housing scene through clicks, presses and drags, then checks the held piece, its
 * canvas, the camera and the JSON save. Body(i) and Placeable(i) follow the order in which pieces
 * were spawned. Saved() rereads the file on each call, so it shows what the last command wrote.
 */
using System.IO;
using System.Linq;
using BuildingStructs;
using UnityEngine;
using Xunit;

public class HousingTests : SceneTest
{
    public HousingTests() : base("Housing")
    {
    }

    [Fact]
    public void SpawnHoldsThePieceInTheOriginsCellAndShakes()
    {
        Run("click Wall");

        Assert.Equal("(0.50, 0.50, 0.50)", Body(0).position.ToString());
        Assert.Same(Placeable(0), BuildingSystem.objectToPlace);
        Assert.True(CanvasShows(0));
        Assert.NotEqual(CameraStart, Camera.position);
    }

    [Fact]
    public void DragMovesTheHeldPieceToTheCellUnderTheCursor()
    {
        // With one-unit cells, 3.2 and 2.7 floor to cells 3 and 2, whose centres give x 3.5 and z
        // 2.5; the canvas sits one unit above the body.
        Run("click Wall", "press 0.5 0.5", "drag 3.2 2.7");

        Assert.Equal("(3.50, 0.50, 2.50)", Body(0).position.ToString());
        Assert.Equal("(3.50, 1.50, 2.50)", Building.GetChild(0).Find("ObjectCanvas").position.ToString());
    }

    [Fact]
    public void PlaceSetsThePieceDownAndSavesItsPose()
    {
        Run("click Wall", "press 0.5 0.5", "drag 2.5 1.5", "release", "click Place");

        Assert.Null(BuildingSystem.objectToPlace);
        Assert.False(CanvasShows(0));
        Assert.Null(Body(0).GetComponent<ObjectDrag>());
        ObjectData saved = Assert.Single(Saved());
        Assert.Equal(("Wall", "(2.50, 0.50, 1.50)"), (saved.name, saved.position.ToString()));
    }

    [Fact]
    public void EachRotateTurnsAQuarterAndIsSavedAtOnce()
    {
        Run("click Wall", "click Rotate");
        // Angles are floats, so they are compared to two decimals; reading the save right after
        // Rotate shows that each turn is written at once.
        Assert.Equal(90f, Saved()[0].rotation.eulerAngles.y, 2);

        Run("click Rotate");
        Assert.Equal("(0.00, 180.00, 0.00)", Body(0).eulerAngles.ToString());
        Assert.Equal(180f, Saved()[0].rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void CancelRemovesAPieceNeverPlacedFromSceneAndSave()
    {
        Run("click Wall", "click Rotate", "click Cancel");

        // Rotate has already saved this piece, so the empty save shows that Cancel drops its entry
        // as well as the object.
        Assert.Equal(0, Building.childCount);
        Assert.Null(BuildingSystem.objectToPlace);
        Assert.Empty(Saved());
    }

    [Fact]
    public void CancelPutsASelectedPieceBackWhereItWasPlaced()
    {
        // The piece is placed at the origin cell, then moved and turned while selected; Cancel
        // must bring back that placed pose, both in the scene and in the save.
        Run("click Wall", "click Place", "press 0.5 0.5", "drag 3.5 3.5", "release", "click Rotate", "click Cancel");

        Assert.Equal("(0.50, 0.50, 0.50)", Body(0).position.ToString());
        Assert.Equal("(0.00, 0.00, 0.00)", Body(0).eulerAngles.ToString());
        Assert.Equal(0f, Saved()[0].rotation.eulerAngles.y, 2);
        Assert.Null(BuildingSystem.objectToPlace);
        Assert.False(CanvasShows(0));
        Assert.Null(Body(0).GetComponent<ObjectDrag>());
    }

    [Fact]
    public void DeleteRemovesTheHeldPieceFromSceneAndSaveWithShakeAndSound()
    {
        // The twenty frames let the spawn shake settle, so the camera moving afterwards comes from
        // the delete's own shake; the sound must play exactly once.
        Run("click Wall", "click Place", "frames 20", "press 0.5 0.5", "release", "click Delete");

        Assert.Equal(0, Building.childCount);
        Assert.Empty(Saved());
        Assert.Equal(1, GameObject.Find("BuildingSystem").GetComponent<AudioSource>().timesPlayed);
        Assert.NotEqual(CameraStart, Camera.position);
    }

    [Fact]
    public void PressingAPlacedPieceSelectsItForDragging()
    {
        Run("click Wall", "click Place", "press 0.5 0.5", "drag 2.5 2.5");

        Assert.Same(Placeable(0), BuildingSystem.objectToPlace);
        Assert.True(CanvasShows(0));
        Assert.Equal("(2.50, 0.50, 2.50)", Body(0).position.ToString());
    }

    [Fact]
    public void SpawnAndSelectAreRefusedWhileAPieceIsHeldOrAMaterialIsChosen()
    {
        // A Table is held while a Wall stands placed at the origin cell: clicking Wall adds no
        // third piece, and pressing the placed wall leaves its canvas hidden.
        Run("click Wall", "click Place", "click Table", "press 0.5 0.5", "drag -2.5 0.5", "release", "click Wall", "press 0.5 0.5", "release");
        Assert.Equal(2, Building.childCount);
        Assert.False(CanvasShows(0));
        Assert.Same(Placeable(1), BuildingSystem.objectToPlace);

        // Once a material is chosen, neither spawning nor pressing the table selects anything, and
        // nothing printed may contain an exception.
        Assert.DoesNotContain("Exception", Output("click Place", "click Brick", "click Wall", "press -2.5 0.5", "release"));
        Assert.Equal(2, Building.childCount);
        Assert.Null(BuildingSystem.objectToPlace);
        Assert.False(CanvasShows(1));
    }

    [Fact]
    public void AWallMaterialRepaintsOnlyTheNextWallPressed()
    {
        // Piece 0 is moved to x 2.5 and piece 1 stays at 0.5; with Brick chosen, the press at 2.5
        // repaints piece 0 only, and the later press leaves piece 1 in Wood, both in the scene and
        // in the save.
        Run("click Wall", "press 0.5 0.5", "drag 2.5 0.5", "release", "click Place", "click Wall", "click Place",
            "click Brick", "press 2.5 0.5", "release", "press 0.5 0.5", "release");

        Assert.Equal(("Brick", "Wood"), (Material(Body(0)), Material(Body(1))));
        Assert.Equal(("Brick", "Wood"), (Saved()[0].material, Saved()[1].material));
        Assert.False(CanvasShows(0));
    }

    [Fact]
    public void LoadRebuildsTheSavedBuildingPlacedAndKeepsSavingAllOfIt()
    {
        // The save holds a table moved to -2.5 and a wall turned 90 degrees and painted Brick;
        // after Load both come back placed, with no canvas shown and nothing held.
        Run("click Table", "press 0.5 0.5", "drag -2.5 0.5", "release", "click Place",
            "click Wall", "click Rotate", "click Place", "click Brick", "press 0.5 0.5", "release", "click Load");

        Assert.Equal(2, Building.childCount);
        Assert.Equal("(-2.50, 0.30, 0.50)", Body(0).position.ToString());
        Assert.Equal("(0.00, 90.00, 0.00)", Body(1).eulerAngles.ToString());
        Assert.Equal("Brick", Material(Body(1)));
        Assert.False(CanvasShows(0) || CanvasShows(1));
        Assert.Null(BuildingSystem.objectToPlace);

        Run("click Wall", "click Place");
        // Three distinct ids after one more spawn show that the loaded pieces stay in the save
        // alongside the new one.
        Assert.Equal(3, Saved().Select(data => data.id).Distinct().Count());
    }

    [Fact]
    public void LoadKeepsThePrefabsMaterialWhenTheSavedOneIsUnknown()
    {
        Run("click Wall", "click Place");
        // The saved material is renamed to one the scene lacks, so Load has to log it and keep the
        // prefab's material.
        File.WriteAllText(SaveFile, File.ReadAllText(SaveFile).Replace("Wood", "Marble"));

        Assert.Contains("Material 'Marble' no encontrado", Output("click Load"));
        Assert.Equal("Wood", Material(Body(0)));
    }

    [Fact]
    public void LoadWithNoSaveFileKeepsTheBuildingAndLogsTheError()
    {
        Run("click Wall", "click Place");
        File.Delete(SaveFile);

        Assert.Contains("FileNotFoundException", Output("click Load"));
        Assert.Equal(1, Building.childCount);
    }
}
