/*
 * Runs xUnit checks, one per behaviour, each on a fresh room built by deriving from Room. The log
 * initializer runs before the base constructor, so Begin clears the static scene, clock and input
 * actions and captures console output before any object exists. Tests then drive frames and
 * contacts and check score, feed lines, transforms and printed output.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One test a job, in the example's room. The stand-in's scene is static: these run one at a time.
public class JobTests : Room
{
    // Runs before Room builds the room: a fresh scene.
    readonly System.IO.StringWriter log = Begin();

    static System.IO.StringWriter Begin()
    {
        Engine.Reset();
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        return log;
    }

    /// <summary>
    /// Null text, before anything is pushed, counts as zero lines; otherwise "a\nb" gives 2.
    /// </summary>
    int Lines => feed.comments_text.text?.Split('\n').Length ?? 0;

    [Fact]
    public void GameLoopAndCamera()
    {
        Engine.Frame(0.125f);
        Assert.Equal("state 0", log.ToString().Trim());
        Assert.Same(cat, game.player);
        float gap = 2;
        for (int i = 1; i <= 200; i++)
        {
            int before = game.score;
            Engine.Frame(0.125f);
            // Odd frames must leave the score alone. Even frames may lower it by up to 10, but not
            // below 0, or raise it by up to 9, so from 5 the allowed range is 0 to 14.
            Assert.InRange(game.score, i % 2 == 1 ? before : System.Math.Max(0, before - 10), i % 2 == 1 ? before : before + 9);
            Assert.Equal(game.score.ToString(), game.score_text.text);
            // The camera eases toward the cat, without a snap after 1.5 s.
            float left = (camera.transform.forward - (cat.transform.position - camera.transform.position).normalized).magnitude;
            // This is checked only for the first 12 frames, 1.5 s at 0.125 s each. Over those
            // frames the gap must shrink every frame yet stay above 0.01.
            Assert.True(i > 12 || left < gap && left > 0.01f);
            gap = left;
        }
    }

    [Fact]
    public void CommentFeed()
    {
        game.AddPoints(250);
        game.pushTag("crash");
        // An unknown tag has no entry in tag_comments, so only the crash push adds lines.
        game.pushTag("unknown");
        Assert.Equal(2, Lines);
        Assert.All(feed.comments_text.text.Split('\n'), line => Assert.Contains("crash", line));
        game.AddPoints(750);
        game.pushTag("crash");
        Assert.Equal(1000, game.GetPoints());
        Assert.Equal(feed.maxLines, Lines);
    }

    [Fact]
    public void Breaking()
    {
        var body = vase.GetComponent<Rigidbody>();
        Engine.Frame(0.02f);
        vase.SendMessage("OnCollisionEnter", new Collision { impulse = new Vector3(0, 3.9f, 0) });
        Assert.Equal(0, game.score);
        for (int hit = 0; hit < 2; hit++)
            vase.SendMessage("OnCollisionEnter", new Collision { impulse = new Vector3(0, 4, 0) });
        Assert.True(vase);
        Engine.Frame(0.02f);
        Assert.False(vase);
        // Index 1 is the copy made on breaking, and each piece must carry the vase's velocities
        // and stand at its position.
        Transform broken = GameObject.FindGameObjectsWithTag("broken")[1].transform;
        for (int i = 0; i < 3; i++)
        {
            Rigidbody piece = broken.GetChild(i).GetComponent<Rigidbody>();
            Assert.Equal((body.velocity, body.angularVelocity, vase.transform.position), (piece.velocity, piece.angularVelocity, piece.transform.position));
        }
        Assert.Equal(1000, game.score);
        Assert.Contains("crash", feed.comments_text.text);
    }

    [Fact]
    public void Topping()
    {
        Engine.Frame(0.02f);
        Touch(cup, cat);
        Assert.Equal(0, game.score);
        Touch(cup, floor);
        Touch(cup, floor);
        Assert.Equal(1000, game.score);
        Assert.Contains("fall", feed.comments_text.text);
    }

    [Fact]
    public void Detaching()
    {
        var body = picture.GetComponent<Rigidbody>();
        Engine.Frame(0.02f);
        Touch(picture, cat);
        Assert.False(body.isKinematic);
        // Once made kinematic again, a second touch must leave it kinematic and add no points.
        body.isKinematic = true;
        Touch(picture, cat);
        Assert.True(body.isKinematic);
        Assert.Equal(1000, game.score);
        Assert.Contains("loose", feed.comments_text.text);
    }

    [Fact]
    public void Piano()
    {
        piano.pointsForPlayed = 100;
        var source = piano.GetComponent<AudioSource>();
        Engine.Frame(0.02f);
        // The loop's iterator clears the clip after each pass, so NotNull shows that every touch
        // sets a clip anew. Points stay at 100 while each touch adds one feed line.
        for (int touch = 1; touch <= 2; touch++, source.clip = null)
        {
            Touch(piano, cat);
            Assert.NotNull(source.clip);
            Assert.Equal(100, game.score);
            Assert.Equal(touch, Lines);
        }
    }

    [Fact]
    public void Sounds()
    {
        var randomizer = Set(piano.GetComponent<SoundRandomizer>(), "playOnStart", true);
        var source = piano.GetComponent<AudioSource>();
        Engine.Frame(0.02f);
        var played = new HashSet<AudioClip> { source.clip };
        // The set starts with the clip chosen at Start, now that playOnStart is true, and takes
        // the clip after each Play; all three clips must appear.
        for (int i = 0; i < 100; i++, played.Add(source.clip))
            randomizer.Play();
        Assert.True(source.isPlaying);
        Assert.Equal(3, played.Count);
    }

    [Fact]
    public void TimedRemoval()
    {
        // The iterator checks after each frame that the dust lives through five frames, 0.625 s.
        // It must be gone after the sixth, at 0.75 s.
        for (int i = 0; i < 5; i++, Assert.True(dust))
            Engine.Frame(0.125f);
        Engine.Frame(0.125f);
        Assert.False(dust);
    }

    [Fact]
    public void Turning()
    {
        Transform turned = Set(fan, "rotationSpeed", 90f).transform;
        turned.rotation = Quaternion.Euler(90, 0, 0);
        // This asks for a quarter turn about the fan's own z axis in one frame: forward stays put
        // while local +x lands where local -y was.
        Vector3 forward = turned.forward, right = turned.rotation * new Vector3(0, -1, 0);
        Engine.Frame(0.02f);
        Assert.True((forward - turned.forward).magnitude + (right - turned.rotation * new Vector3(1, 0, 0)).magnitude < 1e-4);
    }

    [Fact]
    public void LightPositions()
    {
        globals.materials.Add(new Material());
        Engine.Frame(0.02f);
        foreach (Material mat in globals.materials)
            Assert.Equal((new Vector3(-4, 2, 0), new Vector3(0, 3, 0), globals.transform.forward), (mat.GetVector("_WindowPos"), mat.GetVector("_LampPos"), mat.GetVector("_LampDir")));
    }

    [Fact]
    public void Controls()
    {
        PressEachControl();
        Assert.Equal("Getting ready to jump|Jump!|Grab|Drop|Bite|Enough biting|Meow|move (0.5, 1)|", log.ToString().Replace("\n", "|"));
        Assert.Equal(new Vector2(0.5f, 1), cat.GetComponent<InputTest>().MoveInput);
    }
}
