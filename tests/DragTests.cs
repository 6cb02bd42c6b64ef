/*
 * Checks in a one-off scene that Drag moves its object to the pointer's spot, and that dragging
 * does nothing while the collider is disabled or once Drag is gone.
 */
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DragTests
{
    [Fact]
    public void FollowsThePointerOnlyWhileItHasDragAndAnEnabledCollider()
    {
        GameObject item = null;
        Engine.Register("DragTest", () =>
        {
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            item = new GameObject("item");
            item.AddComponent<BoxCollider>();
            item.AddComponent<Drag>();
        });
        Engine.Load("DragTest");
        Engine.Frame();

        Assert.True(Engine.Drag(item, 2, -1.5f));
        Assert.Equal("(2, -1.5, 0)", item.transform.position.ToString());

        item.GetComponent<BoxCollider>().enabled = false;
        Assert.False(Engine.Drag(item, 0, 0));
        item.GetComponent<BoxCollider>().enabled = true;
        // With the collider back on but Drag removed, the object stays at the last drag point of
        // (2, -1.5), so Drag itself does the moving.
        Object.Destroy(item.GetComponent<Drag>());
        Engine.Drag(item, 0, 0);
        Assert.Equal("(2, -1.5, 0)", item.transform.position.ToString());
    }
}
