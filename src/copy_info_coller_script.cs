/*
 * Copies enemy collider and transform settings onto duplicated objects. copy must run first: it
 * stores the parent of each object tagged "enemy". coller then finds each parent's twin by name
 * and updates the twin's "enemy" child from the original's child.
 */
using UnityEngine;

public class copy_info_coller_script : MonoBehaviour
{
    public GameObject[] origine_enemy;

    public void copy()
    {
        origine_enemy = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i < origine_enemy.Length; ++i)
        {
            // Each array slot is overwritten in place with its parent, so after the loop the array
            // holds parents, not the tagged objects.
            origine_enemy[i] = origine_enemy[i].transform.parent.gameObject;


        }
    }

    public void coller()
    {
        for (int i = 0; i < origine_enemy.Length; ++i)
        {
            // Builds the twin's name by appending " (1)" to the parent's name. If no active object
            // has that name, Find returns null and the next line throws.
            string nameobj = origine_enemy[i].name + " (1)";

            GameObject new_enemy = GameObject.Find(nameobj).transform.FindChild("enemy").gameObject;

            BoxCollider2D box_obj = origine_enemy[i].transform.FindChild("enemy").GetComponent<BoxCollider2D>();

            // Only the y parts of the collider offset and size are copied; the twin keeps its own
            // x values.
            new_enemy.GetComponent<BoxCollider2D>().offset = new Vector2(new_enemy.GetComponent<BoxCollider2D>().offset.x, box_obj.offset.y);
            new_enemy.GetComponent<BoxCollider2D>().size = new Vector2(new_enemy.GetComponent<BoxCollider2D>().size.x, box_obj.size.y);
            new_enemy.transform.localPosition = origine_enemy[i].transform.FindChild("enemy").transform.localPosition;
            new_enemy.transform.localScale = origine_enemy[i].transform.FindChild("enemy").transform.localScale;
        }

    }

   
}
