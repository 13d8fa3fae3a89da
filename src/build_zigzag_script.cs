/*
 * Sets the vertical position and the size of a zigzag piece, and can mirror the piece
 * horizontally.
 */
using UnityEngine;

public class build_zigzag_script : MonoBehaviour {

    [HideInInspector]
    public float y;

     public void BuildObject()
    {
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }

    public void BuildScale()
    {
        float y_scale = 0;
        float x_scale = 0;

        // Reads the fifth and sixth characters of the object's name, so the name must be at least
        // six characters long or Substring throws. A pair other than "up" or "dn" leaves the scale
        // at zero.
        string obj_name = name.Substring(4, 2);

        if (obj_name == "up")
        {
            x_scale = 0.7f;
            y_scale = 0.7f;
        }
        else if (obj_name == "dn")
        {
            x_scale = 0.7f;
            y_scale = -0.7f;
        }

        transform.localScale = new Vector3(x_scale, y_scale, 1);
    }

    public void build_invert()
    {
        // Negates only x, so two calls restore the original facing. Z is forced to 1 here as well.
        transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, 1);




    }
}
