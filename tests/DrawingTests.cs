/*
 * Draws strokes in the Game scene with pointer frames and checks the cloud lines they leave, the
 * delayed start of the player's physics, the bounce off a cloud and the pointer trail.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Clouds drawn with the pointer, the start of the game and the bounce.
/// </summary>
public class DrawingTests : GameTest
{
    [Fact]
    public void FlatStrokeBecomesCloudTurnedByItsAngle()
    {
        Load("Game");
        // The stroke spans 1.5 across and -0.5 up, so the collider is √2.5 ≈ 1.5811 long, centred
        // at the midpoint (-0.25, -0.25) and turned by atan(-0.5/1.5) ≈ -18.435°.
        Stroke(-1, 0, 0.5f, -0.5f);
        LineRenderer line = GameObject.FindGameObjectWithTag("line").GetComponent<LineRenderer>();
        BoxCollider2D col = GameObject.FindGameObjectWithTag("lineCol").GetComponent<BoxCollider2D>();
        Assert.Same(Find<CreateLine2>("Line Manager").mat1, line.material);
        Assert.Equal(1, line.startWidth);
        Assert.Same(line.transform, col.transform.parent);
        Assert.Equal(1.5811f, col.size.x, 3);
        Assert.Equal(0.1f, col.size.y);
        Assert.Equal(-0.25f, col.transform.position.x, 3);
        Assert.Equal(-0.25f, col.transform.position.y, 3);
        Assert.Equal(-18.435f, col.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void OtherStrokesAreDestroyedAndLongOnesEndWhileHeld()
    {
        Load("Game");
        // Rising 3 for 1 across, about 72° from flat, this stroke leaves no line.
        Stroke(0, 0, 1, 3);
        Assert.Null(GameObject.FindGameObjectWithTag("line"));

        // Still held, a stroke of about 2.01 units already has its collider.
        Frame(0, 0, true);
        Frame(2, 0.2f, true);
        Frame(2, 0.2f, true);
        Assert.NotNull(GameObject.FindGameObjectWithTag("lineCol"));
    }

    [Fact]
    public void NewPressDestroysOldLineAndLinesExpire()
    {
        Load("Game");
        Stroke(-1, 0, 1, 0);
        GameObject cloud = GameObject.FindGameObjectWithTag("line");
        Frame(0, 1, true);
        Assert.False(cloud);
        GameObject line = GameObject.FindGameObjectWithTag("line");
        // The line is alive after 2.48 s of steps and gone one step later, which pins its
        // lifetime.
        Run(2.48f);
        Assert.True(line);
        Engine.Step();
        Assert.False(line);
    }

    [Fact]
    public void CloudFadesInAndHoldsShorterAfterFirstJump()
    {
        Load("Game");
        CreateLine2 lines = Find<CreateLine2>("Line Manager");
        Stroke(-1, 0, 1, 0);
        Run(1);
        Assert.Equal(1, lines.mat1.color.a);

        // With isFirstJump cleared, the cloud is still fading in a second later, and alphaF ends
        // at 0.05.
        CreateLine2.isFirstJump = false;
        Stroke(-1, 0, 1, 0);
        Run(1);
        Assert.True(lines.mat1.color.a < 1);
        Run(1.2f);
        Assert.Equal(0.05f, lines.alphaF);
    }

    [Fact]
    public void PlayerGetsItsBodyOneAndAHalfSecondsAfterFirstPress()
    {
        Load("Game");
        player player = Find<player>("Player");
        Frame(2, 4, true);
        // The body, of mass 0.27, is added on the step that reaches 1.5 s after the press.
        Run(1.48f);
        Assert.Null(player.GetComponent<Rigidbody2D>());
        Engine.Step();
        Assert.Equal(0.27f, player.GetComponent<Rigidbody2D>().mass);
        Run(0.5f);
        Assert.True(player.transform.position.y < 0);
    }

    [Fact]
    public void PlayerBouncesOnCloud()
    {
        Load("Game");
        player player = Find<player>("Player");
        Frame(2, 4, true);
        Frame(2, 4, false);
        Run(1);
        Stroke(-1, -1, 1, -1);
        // Steps until the jump sound prints, at most 200 times, so the next step is the first
        // after contact.
        for (int i = 0; i < 200 && !Output.Contains("sound: jump"); i++)
        {
            Engine.Step();
        }
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        float before = body.velocity.y;
        Engine.Step();
        // The expected change is gravity plus the push speed × _alphaF divided by the mass 0.27,
        // over one step.
        Assert.Equal(before + (-9.81f + player.speed * player._alphaF / 0.27f) * Engine.step, body.velocity.y, 3);
        Assert.False(CreateLine2.isFirstJump);
        Assert.Null(GameObject.FindGameObjectWithTag("line"));
        // Smoke appears at the cloud's height and is gone half a second later.
        GameObject smoke = GameObject.Find("Smoke(Clone)");
        Assert.Equal(-1, smoke.transform.position.y);
        Run(0.5f);
        Assert.False(smoke);
    }

    [Fact]
    public void PressFiresStartTriggerAndTrailFollowsPointer()
    {
        Load("Game");
        TrailRenderer trail = Find<TrailRenderer>("Trail");
        Frame(1, 2, true);
        Assert.Contains("Player animator: trigger start", Output);
        // The trail follows the pointer while pressed and is switched off on release.
        Frame(-1, 3, true);
        Assert.Equal(-1, trail.transform.position.x, 3);
        Assert.Equal(3, trail.transform.position.y, 3);
        Assert.True(trail.enabled);
        Frame(-1, 3, false);
        Assert.False(trail.enabled);
    }
}
