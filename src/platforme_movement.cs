/*
 * Builds two rows of eight platform copies and turns rows on and off by the player's jump mode.
 * Slots 0–7 form the bottom row; slots 8–15 are flipped vertically and form the top row. Start
 * creates the copies, finds the player and then calls insta_position, which needs both.
 */
using UnityEngine;

public class platforme_movement : MonoBehaviour
{
    private int typejump;
    public GameObject Prefab;
    public GameObject parent_all_prefabs;
    GameObject player;
    public GameObject[] box;


    void Start()
    {
        box = new GameObject[16];
        for (int i = 0; i < 16; ++i)
        {
            box[i] = Instantiate(Prefab);
            box[i].transform.parent = parent_all_prefabs.transform;
            if (i > 7)
            {
                // A y scale of -1 turns the top row upside down.
                box[i].transform.localScale = new Vector3(1, -1, 1);
            }
        }

        player = GameObject.FindWithTag("Player");
        insta_position();
    }

    void Update()
    {
        
        if (player)
        {
            typejump = player.GetComponent<controleur>().typejump;
        }
        if (player)
        {
            // In mode 0 the bottom row is shown and the top row follows its x. Once the player is
            // grounded, the top row is hidden.
            if (typejump == 0)
            {
                for (int i = 0; i < 8; ++i)
                {                    
                    box[i].SetActive(true);
                    box[i + 8].transform.position = new Vector2(box[i].transform.position.x, box[i+8].transform.position.y);
                }

                if (player.GetComponent<controleur>().isground)
                {
                    for (int i = 8; i < 16; ++i)
                    {
                        box[i].SetActive(false);
                    }
                }
            }

            else if (typejump == 2)
            {
                for (int i = 8; i < 16; ++i)
                {
                    box[i].SetActive(true);
                    box[i-8].transform.position = new Vector2(box[i].transform.position.x, box[i-8].transform.position.y);

                }

                if (player.GetComponent<controleur>().isground2)
                {
                    for (int i = 0; i < 8; ++i)
                    {
                        box[i].SetActive(false);
                    }
                }
            }
            else if (typejump == 4 || typejump == 1)
            {
                for (int i = 0; i < 8; ++i)
                {
                    box[i].SetActive(true);
                    box[i + 8].SetActive(true);

                }
            }
            
        
        }
    }

    void insta_position()
    {
        float x;
        float z = 0;

        if (player)
        {
            typejump = player.GetComponent<controleur>().typejump;
        }

        // The rows start at x = -9.25 and step by 4.7. The slot with i = 7 is therefore placed at
        // about -9.25 + 7 * 4.7 = 23.65.
        x = -9.249998f;
        for (int i = 0; i < 8; ++i)
        {
         
             box[i].transform.position = new Vector3(x, -3.757502f, z);
             box[i + 8].transform.position = new Vector3(x, 10.12f, z);
             x += 4.699999f;

            // If no player was found, typejump keeps its default of 0, so the top row starts
            // hidden.
            if (typejump == 0)
            {
                box[i + 8].SetActive(false);
            }
            else if (typejump == 2)
            {
                box[i].SetActive(false);
            }
            else if (typejump == 4 || typejump == 1)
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
        }
    }
}
