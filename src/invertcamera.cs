/*
 * Turns its object between a normal facing (rotation 0, local z 0, attempt text unmirrored) and an
 * inverted one (rotated 180° about Y, local z 20, text mirrored on X). Awake restores the
 * direction from the last checkpoint when restarting from one, and Start snaps to it. Update
 * animates a switch while is_invert or is_return is set. Those flags are public and are cleared
 * here when the movement ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class invertcamera : MonoBehaviour
{
    /// <summary>
    /// Start uses simple_direction first. If both this and invert_direction are false, neither
    /// branch runs and the transform is left as placed.
    /// </summary>
    public bool simple_direction;
    public bool invert_direction;

    /// <summary>
    /// Set true to animate toward the inverted facing; Update clears it once z reaches 20.
    /// </summary>
    public bool is_invert = false;
    public bool is_return = false;

    public GameObject text_attempt;
    public GameObject platforme;
    public GameObject main;

    /// <summary>
    /// z holds the animation's running local z. It starts at 0, or at 20 when Start picks the
    /// inverted direction.
    /// </summary>
    float y;
    float z;

    void Awake()
    {
        // On a checkpoint restart the last recorded checkpoint decides the facing. Awake runs
        // before Start, so Start applies it.
        if (game_manager.is_checkpoint && game_manager.checkpoint_level.Count > 0)
        {
            simple_direction = !game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1].is_invert;
            invert_direction = game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1].is_invert;
        }
    }
    // Use this for initialization
    void Start()
    {
        // Any animation in progress from the Inspector values is cancelled at start.
        is_invert = false;
        is_return = false;

        //direction tp to mouve the direction camera
        if (simple_direction == true)
        {
            text_attempt.transform.localScale = new Vector2(1, 1);
            invert_direction = false;

            Quaternion rota = this.transform.localRotation;
            rota.eulerAngles = new Vector3(0, 0, 0);
            this.transform.localRotation = rota;

            // Local z 0 is the normal-facing end of the movement.
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 0);
        }
        else if (invert_direction == true)
        {
            text_attempt.transform.localScale = new Vector2(-1, 1);
            simple_direction = false;

            Quaternion rota = this.transform.localRotation;
            rota.eulerAngles = new Vector3(0, 180, 0);
            this.transform.localRotation = rota;

            // Matches the end point of the is_invert animation, so a later is_return starts from
            // 20.
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 20);
            // Keeps the running z in step with the snapped position, so is_return counts down from
            // 20.
            z = 20;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (is_invert == true)
        {
            text_attempt.transform.localScale = new Vector2(-1, 1);
            // z grows by 0.7289744 per frame. From 0 it passes 20 on frame 28 (about 20.41), and
            // the next frame snaps it to 20.
            y = y + 6.23364f; z = z + 0.7289744f;
            Quaternion rota = this.transform.localRotation;
            rota.eulerAngles = new Vector3(0, 180, 0);
            // Interpolation factor is 50 × smoothDeltaTime, about 0.83 at 60 fps; Slerp clamps it
            // to 1, so low frame rates jump straight to the target.
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, rota, 50 * Time.smoothDeltaTime);
            if (this.transform.localPosition.z < 20)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, z);
            }
            else if (this.transform.localPosition.z >= 20)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 20);
                is_invert = false;
            }
            // Once the Y angle reaches 180 the rotation is set exactly to the target.
            if (this.transform.localRotation.eulerAngles.y >= 180)
            {
                this.transform.localRotation = rota;
            }

        }

        if (is_return == true)
        {
            text_attempt.transform.localScale = new Vector2(1, 1);
            // Mirror of the invert step: z falls by 0.7289744 per frame from 20 toward 0.
            y = y - 6.23364f; z = z - 0.7289744f;
            Quaternion rota = this.transform.localRotation;
            rota.eulerAngles = new Vector3(0, 0, 0);
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, rota, 50 * Time.smoothDeltaTime);
            if (this.transform.localPosition.z > 0)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, z);
            }
            else if (this.transform.localPosition.z <= 0)
            {
                // Snaps to exactly 0 and ends the return movement.
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 0);
                is_return = false;
            }
            if (this.transform.localRotation.y <= 0)
            {
                this.transform.localRotation = rota;
            }
        }

        if (is_invert == false && is_return == false)
        {
            // While no movement is running, platforme is kept parented under main every frame.
            platforme.transform.parent = main.transform;
        }
    }
}
