/*
 * Runs a simple game loop. Each frame the camera eases its rotation toward the player, and a state
 * machine moves from start to play after one frame. In play, the score drifts randomly at a fixed
 * interval and is written to a text label. Other components reach this controller through the
 * static main_controller, which is only set once Start has run, to add points or to push a tag to
 * the comments system in an amount scaled by the score.
 */
using TMPro;
using UnityEngine;

public class GameController : MonoBehaviour
{
    enum gamestate { 
        start,
        play,
        finished
    }

    gamestate game_state;

    public int score;
    public float score_comment_amount_scale = 0.01f;
    public GameObject main_camera_object;
    public GameObject score_system_object;
    public CommentsController comments_system_object;
    public float camera_speed = 1;
    public GameObject player;
    public TMP_Text score_text;

    public float targetTimeBase = 0.25f;
    /// <summary>
    /// Seconds left until the next random score change; it counts down in RandomizeScore and is
    /// reset to targetTimeBase after each change.
    /// </summary>
    float targetTime = 0.25f;

    public static GameController main_controller;

    // preprocessing
    Camera main_camera;

    // Start is called before the first frame update
    void Start()
    {
        // setup game globals

        targetTime = targetTimeBase;

        // A later instance's Start overwrites this reference, and it is null until the first Start
        // has run.
        main_controller = this;

        if (player == null)
        {
            // At least one object tagged Player must exist, or indexing the empty array throws.
            player = GameObject.FindGameObjectsWithTag("Player")[0];
        }

        main_camera = main_camera_object.GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // look at alive subject
        LookAtPlayer();

        ControlState();
    }

    void LookAtPlayer()
    {
        Vector3 direction = player.transform.position - main_camera_object.transform.position;

        UpdatePlayerDirection(direction);

        Quaternion current_direction = Quaternion.LookRotation(direction.normalized);

        // Lerp clamps t to 1, so at camera_speed 1 and 60 fps the camera closes about 1/60 of the
        // remaining angle each frame and eases in rather than snapping.
        main_camera_object.transform.rotation = Quaternion.Lerp(main_camera_object.transform.rotation, current_direction, camera_speed * Time.deltaTime);
    }

    void UpdatePlayerDirection(Vector3 direction)
    { 
    }

    void ControlState()
    { 
        // Start lasts one frame and only switches to play, which then runs every frame.
        switch(game_state)
        {
            case gamestate.start:
                StartState();
                break;
            case gamestate.play:
                MainState();
                break;
        }
    }

    void RandomizeScore()
    {
        targetTime -= Time.deltaTime;

        if (targetTime <= 0.0f)
        {
            // Integer Range excludes its max, so the change is -10 to 9; a score of 5 with a roll
            // of -8 gives -3, which the check below clamps to 0.
            score += UnityEngine.Random.Range(-10, 10);
            targetTime = targetTimeBase;

            if (score < 0)
                score = 0;
        }
    }

    void UpdateScore()
    {
        score_text.text = score.ToString();
    }

    private void StartState()
    {
        Debug.Log("state 0");
        game_state = gamestate.play;
    }
    private void MainState()
    {
        RandomizeScore();
        UpdateScore();
    }

    public void AddPoints(int points)
    { 
        score += points;
    }

    public int GetPoints() 
    {  
        return score; 
    }

    public void pushTag(string tag)
    {
        // The cast truncates, so a score of 250 at scale 0.01 pushes 2, and any score under 100
        // pushes 0.
        int amountToPush = (int)(score * score_comment_amount_scale);

        comments_system_object.pushTag(tag, amountToPush);
    }
}
