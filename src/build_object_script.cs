/*
 * Positions and sizes a placed level object from its tag. Scale_Build picks a width and a signed
 * height from the tag, and object_build then sets the vertical position from that height.
 * object_build reads localScale.y, so its result depends on whether Scale_Build ran first.
 */
using UnityEngine;

public class build_object_script : MonoBehaviour {

    [HideInInspector]
    public float y;
    [HideInInspector]
    public float y1;

    /// <summary>
    /// Uses the absolute height as a blend weight between y and y1: a weight of 1 gives y and a
    /// weight of 2 gives y1. With y = 0, y1 = 2 and a height of 0.24, the result is (0.24 - 1) * 2
    /// + 0 = -1.52.
    /// </summary>
    public void object_build()
    {
        float ypos = ((Mathf.Abs(transform.localScale.y) - 1) * (y1 - y)) + y;
        transform.position = new Vector3(transform.position.x, ypos, transform.position.z);

    }

    public void Scale_Build()
    {
        float y_scale = 0;
        float x_scale = 0;

        // The tags are tested one after another, and a tag holds one value, so at most one branch
        // applies. A tag matching none leaves both scales at 0, which collapses the object. A
        // negative height flips the sprite vertically.
        if (tag == "platformetag")
        {
            x_scale = 1;
            y_scale = 1;
        }

        if (tag == "enemydown")
        {
            x_scale = 0.35f;
            y_scale = -0.24f;
        }

        if (tag == "jumplikeflyup")
        {
            x_scale = 0.25f;
            y_scale = 0.15f;
        }

        if (tag == "platformetag2")
        {
            x_scale = 1;
            y_scale = -1;
        }
        if (tag == "enemyup")
        {
            x_scale = 0.35f;
            y_scale = 0.24f;
        }

        if (tag == "jumplikeflydown")
        {
            x_scale = 0.25f;
            y_scale = -0.15f;
        }

        transform.localScale = new Vector3(x_scale, y_scale, transform.localScale.z);

    }

}
