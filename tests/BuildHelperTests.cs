/*
 * Drives the editor build helpers through session "call" commands on a loaded level and checks the
 * transforms they leave. object_build places the platform from its scale, and Scale_Build and
 * BuildScale set fixed scales. build_invert flips a sign, and the level builder's copy then coller
 * duplicates the recorded enemy.
 */
using UnityEngine;
using Xunit;

public class BuildHelperTests : GameTest
{
    static Transform Obj(string name) => GameObject.Find(name).transform;

    [Fact]
    public void The_editor_calls_place_scale_and_copy_level_objects()
    {
        Do("run 3", "load 4");
        Transform platform = Obj("platform"), pad = Obj("jumplikeflyup"), zigUp = Obj("zig_up"), zigDn = Obj("zig_dn");
        Do("call platform object_build");
        // The first call, at the scene's own scale, puts the platform at y -1.6. Each later call
        // recomputes y from the new scale: -2 gives 0.4 and -1.5 gives -0.6.
        Assert.Equal(new Vector3(58, -1.6f, 0), platform.position);
        platform.localScale = new Vector3(1, -2, 1);
        Do("call platform object_build");
        Assert.Equal(0.4f, platform.position.y, 4);
        platform.localScale = new Vector3(1, -1.5f, 1);
        Do("call platform object_build");
        Assert.Equal(-0.6f, platform.position.y, 4);
        Do("call platform Scale_Build", "call jumplikeflyup Scale_Build", "call zig_up Scale_Build");
        Assert.Equal((new Vector3(1, 1, 1), new Vector3(0.25f, 0.15f, 1), new Vector3(0, 0, 1)), (platform.localScale, pad.localScale, zigUp.localScale));

        Vector3 before = zigUp.position;
        // BuildObject moves zig_up only in y, to 6.6, and leaves x and z as they were.
        Do("call zig_up BuildObject", "call zig_up BuildScale", "call zig_dn BuildScale");
        Assert.Equal(new Vector3(before.x, 6.6f, before.z), zigUp.position);
        Assert.Equal((new Vector3(0.7f, 0.7f, 1), new Vector3(0.7f, -0.7f, 1)), (zigUp.localScale, zigDn.localScale));
        // Only the x sign changes: (0.7, -0.7) becomes (-0.7, -0.7).
        Do("call zig_dn build_invert");
        Assert.Equal(new Vector3(-0.7f, -0.7f, 1), zigDn.localScale);

        Do("call level_builder copy");
        // copy records the scene's spike as the object to duplicate, and coller then creates
        // "spike (1)", whose enemy child gets the checked collider and transform.
        Assert.Equal(new[] { GameObject.Find("spike") }, Find<copy_info_coller_script>("level_builder").origine_enemy);
        Do("call level_builder coller");
        Transform copy = Obj("spike (1)").Find("enemy");
        BoxCollider2D box = copy.GetComponent<BoxCollider2D>();
        Assert.Equal((new Vector2(0.6f, 0.6f), new Vector2(0, 0.05f)), (box.size, box.offset));
        Assert.Equal((new Vector3(0, 0.1f, 0), Vector3.one), (copy.localPosition, copy.localScale));
        Assert.Empty(Host.errors);
    }
}
