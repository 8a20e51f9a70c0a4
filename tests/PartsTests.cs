/*
 * Checks single game parts on the Empty scene: each test builds its own objects with Make, runs
 * frames where the part acts on startup, and asserts on what is left. It covers player spawning,
 * joint removal by line and path cuts, slice-result events, scene teardown and polygon slicing.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartsTests : Host
{
    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // With no parent, parent?.transform is null, so the object stays at the root.
        go.transform.SetParent(parent?.transform);
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    [Fact]
    public void SpawnPlayerPutsACopyOfItsPrefabAtItsLocation()
    {
        Load("Empty");
        GameObject prefabs = Make("Prefabs", 0f, 0f);
        // The prefab sits under an inactive parent, so only the spawned copy is found as the
        // single BoxCollider2D.
        prefabs.SetActive(false);
        SpawnPlayer spawner = Make("Spawner", 0f, 0f).AddComponent<SpawnPlayer>();
        spawner.player = Make("Player", 0f, 0f, prefabs);
        spawner.player.AddComponent<BoxCollider2D>();
        spawner.location = Make("Location", 3f, 4f).transform;
        // One frame lets SpawnPlayer do its startup work.
        Engine.RunFrame();
        BoxCollider2D[] players = Object.FindObjectsOfType<BoxCollider2D>();
        Assert.Single(players);
        Assert.Equal((3f, 4f), (players[0].transform.position.x, players[0].transform.position.y));
    }

    [Fact]
    public void CutsAcrossAJointSpanRemoveThatJoint()
    {
        Load("Empty");
        GameObject a = Make("A", 0f, 0f);
        Rigidbody2D b = Make("B", 4f, 0f).AddComponent<Rigidbody2D>();
        HingeJoint2D hinge = a.AddComponent<HingeJoint2D>();
        hinge.connectedBody = b;
        hinge.connectedAnchor = new Vector2(2f, 0f);
        SpringJoint2D spring = a.AddComponent<SpringJoint2D>();
        spring.connectedBody = b;
        spring.connectedAnchor = new Vector2(1f, 0f);
        Slicer2DJoints.LinearSliceJoints(new Pair2D(new Vector2(4.5f, -1f), new Vector2(4.5f, 1f)));
        // The vertical cut at x 4.5 removes the spring joint and keeps the hinge.
        Assert.Equal((hinge, null), (a.GetComponent<HingeJoint2D>(), a.GetComponent<SpringJoint2D>()));
        // Three points make an open path, which leaves the hinge. Adding the first point again
        // closes the path, and then the hinge is removed.
        List<Vector2D> around = new List<Vector2D> { new Vector2D(2, 1), new Vector2D(5, 1), new Vector2D(5, -1) };
        Slicer2DJoints.ComplexSliceJoints(around);
        Assert.NotNull(a.GetComponent<HingeJoint2D>());
        around.Add(new Vector2D(2, 1));
        Slicer2DJoints.ComplexSliceJoints(around);
        Assert.Null(a.GetComponent<HingeJoint2D>());
    }

    [Fact]
    public void PerformHandsTheResultToSubscribersOnly()
    {
        Slicer2DControllerEventHandling events = new Slicer2DControllerEventHandling();
        Slice2D slice = new Slice2D();
        // Performing before any subscriber exists is expected to pass without error. Afterwards,
        // the very same Slice2D instance is handed on.
        events.Perform(slice);
        Slice2D handed = null;
        events.sliceResultEvent += s => handed = s;
        events.Perform(slice);
        Assert.Same(slice, handed);
    }

    [Fact]
    public void DestroySceneTakesTheParentAndSiblings()
    {
        Load("Empty");
        GameObject parent = Make("Demo", 0f, 0f);
        GameObject sibling = Make("Sibling", 0f, 0f, parent);
        Make("Destroyer", 0f, 0f, parent).AddComponent<DemoSceneDestroyer>().DestroyScene();
        // The == null check relies on Object equality treating destroyed objects as null.
        Assert.True(parent == null && sibling == null);
    }

    [Fact]
    public void PolygonSliceCutsOnlyWhereTheOutlinesCross()
    {
        // 2 by 2 square. A circle of radius 0.3 at its centre lies wholly inside and cuts nothing.
        // A circle of radius 0.5 at (1, 2) crosses the top edge and gives two pieces.
        Polygon2D square = new Polygon2D { pointsList = new List<Vector2D> { new Vector2D(0, 0), new Vector2D(2, 0), new Vector2D(2, 2), new Vector2D(0, 2) } };
        Polygon2D inside = Polygon2D.Create(Polygon2D.PolygonType.Circle, 0.3f).ToOffset(new Vector2D(1, 1));
        Assert.Empty(Slicer2D.Slicer2D.API.PolygonSlice(square, inside).GetPolygons());
        Polygon2D across = Polygon2D.Create(Polygon2D.PolygonType.Circle, 0.5f).ToOffset(new Vector2D(1, 2));
        List<Polygon2D> pieces = Slicer2D.Slicer2D.API.PolygonSlice(square, across).GetPolygons();
        Assert.Equal(2, pieces.Count);
        Polygon2D around = Polygon2D.Create(Polygon2D.PolygonType.Circle, 0.6f).ToOffset(new Vector2D(1, 2));
        // A slightly larger circle on the same centre holds pieces[1], the part bitten out, but
        // not pieces[0], the rest of the square.
        Assert.True(around.PolyInPoly(pieces[1]) && !around.PolyInPoly(pieces[0]));
    }
}
