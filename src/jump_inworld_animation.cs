/*
 * Sets the Animator's "key" integer to 1 while a Player-tagged collider is inside this trigger,
 * and back to 0 when it leaves.
 */
using UnityEngine;

public class jump_inworld_animation : MonoBehaviour
{
    Animator anim;

    void Start()
    {
        // Start caches the Animator that both trigger handlers write to.
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        
    }
 
    void OnTriggerEnter2D (Collider2D col)
    {
        if(col.tag == "Player")
        {
            anim.SetInteger("key", 1);
        }
    }

    void OnTriggerExit2D (Collider2D col)
    {
        if(col.tag == "Player")
        {
            anim.SetInteger("key",0);
        }
    }
}
