/*
 * Builds two rows of eight tiles around the object named char: a floor row at y -3.76 and a
 * mirrored ceiling row at y 10.12, with tiles 4.7 units apart. Every frame the character's
 * typejump decides which row is active, and colliders tagged platedecore that enter this trigger
 * are moved a full row length forward. box must hold at least 16 entries: index i is a floor tile,
 * and i + 8 is the ceiling tile above it.
 */
using UnityEngine;

public class animation_platforme : MonoBehaviour
{
    public GameObject prefab, all_prefab_parent;
    public GameObject[] box;

    void Start()
    {
        publish_prefab();
    }

    void Update()
    {
        upload_prefab();
    }

    public void publish_prefab()
    {
        int get_char_jump = GameObject.Find("char").GetComponent<controleur>().typejump;
        float x_decal = GameObject.Find("char").transform.position.x - 9.0f;
        transform.position = new Vector2(x_decal, transform.position.y);
        // Example: with the character at x 20, the tiles start at x 11 and step through 15.7 and
        // 20.4, up to 43.9 for i = 7.
        for (int i = 0; i < 8; i++)
        {
            box[i] = Instantiate(prefab);
            box[i].transform.position = new Vector3(x_decal, -3.757502f, 0f);
            box[i].transform.parent = all_prefab_parent.transform;
            box[i + 8] = Instantiate(prefab);
            box[i + 8].transform.position = new Vector3(box[i].transform.position.x, 10.12f, 0f);
            // A negative y scale flips the ceiling tile upside down.
            box[i + 8].transform.localScale = new Vector3(1f, -1f, 1f);
            box[i + 8].transform.parent = all_prefab_parent.transform;
            x_decal = x_decal + 4.7f;
            // typejump 0 hides the ceiling row, 2 hides the floor row, and 1 or 4 keep both rows;
            // any other value leaves both rows active.
            if (get_char_jump == 0)
            {
                box[i + 8].SetActive(false);
            }
            else if (get_char_jump == 2)
            {
                box[i].SetActive(false);
            }
            else if (get_char_jump == 4 || get_char_jump == 1)
            {
                box[i].SetActive(true);
                box[i + 8].SetActive(true);
            }
        }
    }

    public void upload_prefab()
    {
        // Stays 0 when char is missing, so the floor-row branch runs.
        int get_char_jump = 0;
        if(GameObject.Find("char"))
           get_char_jump = GameObject.Find("char").GetComponent<controleur>().typejump;

        if (get_char_jump == 0)
        {
            for (int i = 0; i < 8; i++)
            {
                box[i].SetActive(true);
                // Each ceiling tile takes the x of the floor tile below it, so the rows stay
                // aligned after floor tiles are shifted.
                box[i + 8].transform.position = new Vector2(box[i].transform.position.x, box[i + 8].transform.position.y);
            }
            // The ceiling row is hidden only once the character reports isground; until then those
            // tiles keep whatever state they had.
            if (GameObject.Find("char") && GameObject.Find("char").GetComponent<controleur>().isground == true)
            {
                for (int i = 8; i < 16; i++)
                {
                    box[i].SetActive(false);
                }
            }
        }
        else if (get_char_jump == 2)
        {
            for (int i = 8; i < 16; i++)
            {
                box[i].SetActive(true);
                // The same alignment in reverse: floor tiles follow the ceiling tiles above them.
                box[i - 8].transform.position = new Vector2(box[i].transform.position.x, box[i - 8].transform.position.y);
            }
            if (GameObject.Find("char").GetComponent<controleur>().isground2 == true)
            {
                for (int i = 0; i < 8; i++)
                {
                    box[i].SetActive(false);
                }
            }
        }
        else if (get_char_jump == 4 || get_char_jump == 1)
        {
            for (int i = 0; i < 8; i++)
            {
                box[i].SetActive(true);
                box[i + 8].SetActive(true);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "platedecore")
        {
            // 37.6 is 8 × 4.7, exactly one row length, so the collider moves from the back of the
            // row to just past its front.
            other.transform.position = new Vector3(other.transform.position.x + 37.6f, other.transform.position.y, other.transform.position.z);
        }   
    }
}
