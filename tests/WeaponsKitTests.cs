/*
 * Each test builds a fresh Session with the weapons kit on, drives it with text commands for the
 * mouse, scroll wheel, keys and frame steps, then looks up scene objects by name to check their
 * state. Demo hovers and clicks the menu's demo button, so most tests begin inside the demo scene.
 */
using UnityEngine;
using Xunit;
using static Session;

public class WeaponsKitTests
{
    static Rigidbody Bot => Find("Bot").GetComponent<Rigidbody>();
    /// <summary>
    /// Names of the weapon objects that are active, so a one-name array means exactly one weapon is
    /// shown.
    /// </summary>
    static string[] ActiveWeapons => Find("Player").GetComponent<WeaponController>().weapons.Where(w => w.activeSelf).Select(w => w.name).ToArray();

    /// <summary>The kit's menu, with the demo button hovered and clicked.</summary>
    static Session Demo()
    {
        var session = new Session(weapons: true);
        session.Run("mouse 240 192", "mousedown", "frames 2");
        return session;
    }

    [Fact]
    public void MenuSizesItsTexturesFadesInToHalfAlphaSwapsOnHoverAndLoadsTheDemo()
    {
        var session = new Session(weapons: true);
        Assert.Equal(103.75f, Get<GUITexture>("demoUnfocus").pixelInset.width);
        session.Run("frames 150");
        // Just under 0.5 after 150 frames and exactly 0.5 after ten more shows the fade stops at
        // half alpha rather than going on to full.
        Assert.InRange(Get<GUITexture>("demoUnfocus").color.a, 0.45f, 0.49f);
        session.Run("frames 10");
        Assert.Equal(0.5f, Get<GUITexture>("demoUnfocus").color.a);
        Assert.Equal(0.5f, Get<GUITexture>("downloadUnfocus").color.a);

        session.Run("mouse 240 192", "frames 1");
        Assert.True(Get<GUITexture>("demoFocus").enabled);
        Assert.False(Get<GUITexture>("demoUnfocus").enabled);
        session.Run("mouse 10 10", "frames 1");
        Assert.False(Get<GUITexture>("demoFocus").enabled);

        session.Run("mouse 240 192", "mousedown", "frames 2");
        Assert.Equal("Demo", Application.loadedLevelName);
    }

    [Fact]
    public void ScrollWheelCyclesTheWeaponsBothWaysWithWrapAndResetsTheFieldOfView()
    {
        var session = Demo();
        // The narrower view is set first so the check below shows that switching weapons puts the
        // field of view back to 60.
        Camera.main.fieldOfView = 30;
        session.Run("scroll 1", "frames 1");
        Assert.Equal(new[] { "Rocket Launcher" }, ActiveWeapons);
        Assert.Equal(60, Camera.main.fieldOfView);
        session.Run("scroll -1", "frames 1");
        Assert.Equal(new[] { "Minigun" }, ActiveWeapons);
        // From the Minigun, two steps down and one up leaves the Homing Missile Launcher, which is
        // also one step down from the Minigun.
        session.Run("scroll -1", "frames 1", "scroll -1", "frames 1", "scroll 1", "frames 1");
        Assert.Equal(new[] { "Homing Missile Launcher" }, ActiveWeapons);
    }

    [Fact]
    public void DemoShowsTheChosenWeaponAndItsDescriptionAndEscapeLoadsTheMenu()
    {
        var session = Demo();
        session.Run("scroll -1", "frames 1");
        Assert.Equal("Homing Missile Launcher", Get<GUIText>("WeaponText").text);
        Assert.Equal(Strings.weaponDesc[1], Get<GUIText>("DescriptionText").text);
        Assert.Equal(new[] { 16, 10, 8 }, new[] { "WeaponText", "DescriptionText", "AnimText" }.Select(name => Get<GUIText>(name).fontSize));

        session.Run("key Escape", "frames 2");
        Assert.NotNull(Find("MenuGui"));
    }

    [Fact]
    public void BotIsHeldUpByItsThrustersAndGetsItsDragBackBelowParachuteHeight()
    {
        var session = Demo();
        Assert.Equal(0, Bot.drag);
        session.Run("frames 300");
        Assert.InRange(Bot.transform.position.y, 3, 5);
        Assert.Equal(3, Bot.drag);
    }

    [Fact]
    public void ThrustFadesWithTheDistanceToTheGround()
    {
        var session = Demo();
        session.Run("frames 300");
        var fall = new[] { 1.5f, 3, 6 }.Select(height =>
        {
            // Position and velocity are reset before each sample, so every value is one frame's
            // change from rest at that height.
            Bot.transform.position = new Vector3(0, height, 20);
            Bot.velocity = new Vector3(0, 0, 0);
            session.Run("frames 1");
            return Bot.velocity.y;
        }).ToArray();
        Assert.True(fall[0] > fall[1] && fall[1] > fall[2]);
        // At 60 steps a second, one frame of gravity gives -9.81/60 ≈ -0.1635, and drag 3 scales
        // it by 0.95 to ≈ -0.1553, the value with no thrust at height 6.
        Assert.Equal(-9.81f / 60 * (1 - 3f / 60), fall[2], 4);
    }

    [Fact]
    public void TimedObjectIsRemovedAfterItsDieTime()
    {
        var session = Demo();
        // The explosion is still present after 178 frames and gone within five more.
        session.Run("frames 178");
        Assert.NotNull(Find("Explosion"));
        session.Run("frames 5");
        Assert.Null(Find("Explosion"));
    }
}
