/*
 * Builds the example scene in code: game objects carrying the src components, wired to one another
 * and to a comment feed and score text that both live on the camera object. Public fields are
 * assigned directly, and private serialized ones go through Set. The example's top-level code and
 * the tests both start from this constructor, and the tests derive from Room so that each one gets
 * a fresh room.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;

// The room as a scene would hold it; private serialized fields are set by reflection, as the scene loader sets them.
public class Room
{
    public GameObject cat = new GameObject("cat") { tag = "Player" }, floor = new GameObject("floor") { tag = "ground" };
    public GameObject camera = new GameObject("camera"), vase = new GameObject("vase"), dust = new GameObject("dust");
    public GameController game;
    public CommentsController feed;
    public Topable cup = new GameObject("cup").AddComponent<Topable>();
    public Detachable picture = new GameObject("picture").AddComponent<Detachable>();
    public Pianoable piano = new GameObject("piano").AddComponent<Pianoable>();
    public Rotator fan = new GameObject("fan").AddComponent<Rotator>();
    public ShaderGlobals globals = new GameObject("lamp").AddComponent<ShaderGlobals>();

    public Room()
    {
        // Touch passes the other object's Collider, so the cat and the floor need one for a
        // contact to carry anything but null.
        cat.AddComponent<Collider>();
        cat.AddComponent<InputTest>();
        cat.transform.position = new Vector3(2, 0, 3);
        floor.AddComponent<Collider>();
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 2, -5);
        feed = camera.AddComponent<CommentsController>();
        feed.comments_text = camera.AddComponent<TMP_Text>();
        // Each tag gets two comments, such as "crash!" and "what a crash" for crash, and pushTag
        // picks among them at random.
        feed.tag_comments = new[] { "crash", "fall", "loose", "music" }
            .Select(tag => new CommentsController.TagComments { tag = tag, comments = new() { $"{tag}!", $"what a {tag}" } }).ToList();
        game = camera.AddComponent<GameController>();
        game.main_camera_object = camera;
        game.comments_system_object = feed;
        game.score_text = camera.AddComponent<TMP_Text>();

        // The broken-vase template has three child pieces with Rigidbodies. It is tagged broken
        // and stays in the scene.
        var broken = new GameObject("broken vase") { tag = "broken" };
        for (int i = 0; i < 3; i++)
            new GameObject("piece").AddComponent<Rigidbody>().transform.SetParent(broken.transform);
        vase.transform.position = new Vector3(1, 1, 2);
        // Set returns its target, so the calls nest and the innermost one runs first.
        Set(Set(Set(vase.AddComponent<BreakableObject>(), "breakForce", 200f), "brokenObject", broken), "comments_tag", "crash");
        // This constructor adds no Rigidbody to the vase itself, so this one comes with the
        // BreakableObject added above.
        vase.GetComponent<Rigidbody>().velocity = new Vector3(0, -3, 1);
        vase.GetComponent<Rigidbody>().angularVelocity = new Vector3(2, 0, 0);
        cup.commentsTag = "fall";
        picture.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        picture.commentsTag = "loose";
        piano.commentsTag = "music";
        Set(Set(piano.GetComponent<SoundRandomizer>(), "playOnStart", false), "sounds", new[] { "C", "E", "G" }.Select(n => new AudioClip { name = n }).ToList());
        Set(fan, "rotationSpeed", 3f);
        globals.materials = new() { new Material() };
        globals.windowLightPos = new GameObject("window").transform;
        globals.windowLightPos.position = new Vector3(-4, 2, 0);
        globals.lamp = globals.gameObject.AddComponent<Light>();
        globals.transform.position = new Vector3(0, 3, 0);
        globals.transform.rotation = Quaternion.Euler(90, 0, 0);
        dust.AddComponent<DieOnTimeout>().timeout = 0.5f;
    }

    /// <summary>
    /// GetField looks only at fields declared on T, the static type passed in. A name it cannot
    /// find yields null, and SetValue on that throws NullReferenceException.
    /// </summary>
    public static T Set<T>(T target, string field, object value)
    {
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }

    // Contacts and key presses, in the physics engine's and the devices' place.
    public static void Touch(Component target, GameObject other) => target.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    /// <summary>
    /// Each control is pressed to 1 and released to 0, then the stick moves to (0.5, 1) and back.
    /// Bound actions therefore see start and perform, then cancel.
    /// </summary>
    public static void PressEachControl()
    {
        foreach (string control in new[] { "<Keyboard>/space", "<Mouse>/leftButton", "<Mouse>/rightButton", "<Keyboard>/m" })
        {
            InputAction.SetControl(control, 1f);
            InputAction.SetControl(control, 0f);
        }
        InputAction.SetControl("<Gamepad>/leftStick", new Vector2(0.5f, 1));
        InputAction.SetControl("<Gamepad>/leftStick", Vector2.zero);
    }
}
