/*
 * Checks how the player meets the scene's other objects: score text, cloud alpha, item pushes, the
 * black hole and height cap, stars and the sky's alpha. Item tests start from Started, so a
 * Rigidbody2D exists, and Meet steps twice with the item on the player.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The score, the items and hazards, and the scene's other moving parts.
/// </summary>
public class PlayerTests : GameTest
{
    [Fact]
    public void TextShowsBestHeightAndAlphaIsRaisedUnlessZero()
    {
        Load("Game");
        player player = Find<player>("Player");
        CreateLine2 lines = Find<CreateLine2>("Line Manager");
        // The best height of 3.4 stays on the score as "3 km" after the player drops to 1.
        player.transform.position = new Vector3(0, 3.4f);
        Engine.Step();
        player.transform.position = new Vector3(0, 1);
        // 0.3 becomes 0.5, 0 stays 0 and 0.8 passes through.
        lines.alphaF = 0.3f;
        Engine.Step();
        Assert.Equal("3 km", Find<Text>("Score").text);
        Assert.Equal(0.5f, player._alphaF);
        lines.alphaF = 0;
        Engine.Step();
        Assert.Equal(0, player._alphaF);
        lines.alphaF = 0.8f;
        Engine.Step();
        Assert.Equal(0.8f, player._alphaF);
    }

    // Puts the item on the player moving at a vertical speed; its push acts over the next step.
    static Rigidbody2D Meet(player player, string item, float speed)
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, speed);
        GameObject.Find(item).transform.position = player.transform.position;
        // Because there are two steps, the expected velocities carry gravity for 2 × Engine.step.
        Engine.Step();
        Engine.Step();
        return body;
    }

    [Theory]
    [InlineData("SpeedUp", 1, 50)]
    [InlineData("SpeedUp", -1, -25)]
    [InlineData("Bird", 1, -50f / 3)]
    [InlineData("Bird", -1, 25)]
    [InlineData("Rebound", 1, 50)]
    [InlineData("Rebound", -1, 150)]
    public void ItemsPushThePlayer(string item, float speed, float force)
    {
        Rigidbody2D body = Meet(Started(), item, speed);
        // The force depends on item and direction: Rebound met while falling at -1 gives 150, so
        // the velocity gains (150 / 0.27 − 19.62) × step.
        Assert.Equal(speed + (-9.81f * 2 + force / 0.27f) * Engine.step, body.velocity.y, 3);
    }

    [Fact]
    public void NoItemActsFiveAboveTheCamera()
    {
        player player = Started();
        // The player sits 5.5 above the camera, so Rebound leaves only gravity acting.
        Camera.main.transform.position = new Vector3(0, player.transform.position.y - 5.5f, -10);
        Rigidbody2D body = Meet(player, "Rebound", -1);
        Assert.Equal(-1 - 9.81f * 2 * Engine.step, body.velocity.y, 3);
    }

    [Fact]
    public void BlackHoleLiftsAndMaxHeightSlows()
    {
        player player = Started();
        float y = player.transform.position.y;
        Meet(player, "BlackHole", 0);
        Assert.Contains("sound: black hole", Output);
        // The player is lifted 29.9 to 30 units, with x kept within ±2.2.
        Assert.InRange(player.transform.position.y, y + 29.9f, y + 30);
        Assert.InRange(player.transform.position.x, -2.2f, 2.2f);

        Rigidbody2D body = Meet(player, "MaxHeight", 2);
        // MaxHeight scales velocity by 0.95 after each step's gravity, shown for both steps
        // starting from 2.
        Assert.Equal(((2 - 9.81f * Engine.step) * 0.95f - 9.81f * Engine.step) * 0.95f, body.velocity.y, 3);
    }

    [Fact]
    public void StarsStartNearTheirHeightRecycleUpToTheLimitAndMoveOnContact()
    {
        Load("Game");
        Star_SpeedUP star = Find<Star_SpeedUP>("Bird");
        Vector3 start = star.transform.position;
        Assert.InRange(start.x, -2.2f, 2.2f);
        Assert.InRange(start.y, star.initPositionY - 2, star.initPositionY + 2);

        // With the camera 15.5 above, the star moves up 65; once HelightLimit equals that height,
        // a camera 85 above moves it no further.
        Camera.main.transform.position = new Vector3(0, start.y + 15.5f, -10);
        Engine.Step();
        Assert.Equal(start.y + 65, star.transform.position.y, 3);
        star.hasHeightLimit = true;
        star.HelightLimit = start.y + 65;
        Camera.main.transform.position = new Vector3(0, start.y + 85, -10);
        Engine.Step();
        Assert.Equal(start.y + 65, star.transform.position.y, 3);

        player player = Find<player>("Player");
        // The player needs its body for contact; a star it touches jumps to 65 above it.
        player.AddRigidBody();
        star.transform.position = player.transform.position;
        Engine.Step();
        Assert.Equal(player.transform.position.y + 65, star.transform.position.y, 1);
    }

    [Fact]
    public void MaterialTakesAlphaAndThreeSpeedUpMarkersAreMade()
    {
        Load("Game");
        // The Sky material's alpha follows alphaf within a tenth of a second.
        Find<Mat_alpha>("Sky").alphaf = 0.3f;
        Run(0.1f);
        Assert.Equal(0.3f, Find<Renderer>("Sky").material.color.a);
        GameManager manager = Find<GameManager>("GameManager");
        Assert.Equal(3, manager.speedupNum);
        Assert.Equal("SpeedUp", manager.speedup.name);
        Assert.Equal(3, manager.speedup.transform.position.y);
    }
}
