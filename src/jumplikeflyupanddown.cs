/*
 * When a Player-tagged collider enters this trigger, its vertical velocity is cleared and the
 * Animator's "touch" integer is set to 1.
 */
using UnityEngine;

public class jumplikeflyupanddown : MonoBehaviour
{

    Animator anim;

    public int valeur_jump_fly_like = 7500;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D collider2d)
    {
        if(collider2d.tag == "Player")
        {
            // Both steps are skipped if this object has no Animator.
            if(anim)
            {
                // Keeps the player's horizontal speed and zeroes only the vertical part.
                collider2d.GetComponent<Rigidbody2D>().velocity = new Vector2(collider2d.GetComponent<Rigidbody2D>().velocity.x, 0);
            
                anim.SetInteger("touch", 1);
            }
        }    
    }
}
