/*
 * Places the first four children along local x according to the main camera's aspect ratio, then
 * destroys some children depending on game_manager flags. The aspect tests run from widest down,
 * so the first threshold met wins, and below 1.5 the children keep their scene positions. Child 4
 * is removed when a checkpoint is active with at least one recorded level. Children 1 to 3 are
 * removed in low-effect mode unless the object named main is in test mode.
 */
using UnityEngine;

public class all_mouvement_position_chids : MonoBehaviour {


    void Awake( ) {
        // Example: a 16:9 screen has an aspect of about 1.78, so it fails the first test, takes
        // the 1.7 branch and puts child 0 at x 12.
        if ( Camera.main.aspect >= 2 ) {
            transform.GetChild ( 0 ).transform.localPosition = new Vector3 ( 13.0f,0f,0f );
            transform.GetChild ( 1 ).transform.localPosition = new Vector3 ( 12.0f,0f,0f );
            transform.GetChild ( 2 ).transform.localPosition = new Vector3 ( 6.30f,0f,0f );
            transform.GetChild ( 3 ).transform.localPosition = new Vector3 ( -2.75f,0f,0f );
        } else if ( Camera.main.aspect >= 1.7f ) {
            transform.GetChild ( 0 ).transform.localPosition = new Vector3 ( 12.0f,0f,0f );
            transform.GetChild ( 1 ).transform.localPosition = new Vector3 ( 13.0f,0f,0f );
            transform.GetChild ( 2 ).transform.localPosition = new Vector3 ( 5.80f,0f,0f );
            transform.GetChild ( 3 ).transform.localPosition = new Vector3 ( -1.20f,0f,0f );
        } else if ( Camera.main.aspect >= 1.6f ) {
            transform.GetChild ( 0 ).transform.localPosition = new Vector3 ( 8.0f,0f,0f );
            transform.GetChild ( 1 ).transform.localPosition = new Vector3 ( 12f,0f,0f );
            transform.GetChild ( 2 ).transform.localPosition = new Vector3 ( 6.0f,0f,0f );
            transform.GetChild ( 3 ).transform.localPosition = new Vector3 ( -1.0f,0f,0f );
        } else if ( Camera.main.aspect >= 1.5f ) {
            transform.GetChild ( 0 ).transform.localPosition = new Vector3 ( 11.0f,0f,0f );
            transform.GetChild ( 1 ).transform.localPosition = new Vector3 ( 12.0f,0f,0f );
            transform.GetChild ( 2 ).transform.localPosition = new Vector3 ( 5.6f,0f,0f );
            transform.GetChild ( 3 ).transform.localPosition = new Vector3 ( -0.67f,0f,0f );
        } 
        // children 4 = checkpoint
        if ( game_manager.is_checkpoint && game_manager.checkpoint_level.Count > 0 ) {
            Destroy ( transform.GetChild ( 4 ).gameObject );
        }
        if ( !GameObject.Find ( "main" ).GetComponent <test_mode_scenes> ( ).testmode ) {
            if ( game_manager.low_effect ) {
                // Removed from the highest index down, so the lower indices still point at the
                // intended children.
                Destroy ( transform.GetChild ( 3 ).gameObject );
                Destroy ( transform.GetChild ( 2 ).gameObject );
                Destroy ( transform.GetChild ( 1 ).gameObject );
            }
        }
    }
}
