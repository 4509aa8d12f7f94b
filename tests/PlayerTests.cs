using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Frames(int count, params KeyCode[] held)
    {
        for (int i = 0; i < count; i++) StandIn.Frame(held);
    }

    /// <summary>Holds the key for one frame, then lets it go.</summary>
    public static void Press(KeyCode key)
    {
        StandIn.Frame(key);
        StandIn.Frame();
    }
}

/// <summary>Pedro walks, jumps, dashes, climbs, collects weights, takes damage and is animated.</summary>
public class PlayerTests
{
    readonly Level level = new Level();
    Transform Pedro => level.pedro.transform;
    Rigidbody2D Body => level.pedro.GetComponent<Rigidbody2D>();
    Animator Animator => level.pedro.GetComponent<Animator>();

    [Fact]
    public void WalksWhileAKeyIsHeldAndNotWhileFrozen()
    {
        Play.Frames(30, KeyCode.D);
        Assert.True(Pedro.position.x > 4, $"x = {Pedro.position.x}");
        Assert.Equal(0.5f, Pedro.position.y, 3);
        Play.Frames(2);
        var stopped = Pedro.position.x;
        Play.Frames(10);
        Assert.Equal(stopped, Pedro.position.x, 3);
        Play.Frames(10, KeyCode.LeftArrow);
        Assert.True(Pedro.position.x < stopped - 1);

        PlayerController.canMove = false;
        var x = Pedro.position.x;
        Play.Frames(10, KeyCode.D);
        Assert.Equal(x, Pedro.position.x, 3);
    }

    [Fact]
    public void JumpsFromTheGroundAndLandsAgain()
    {
        Play.Frames(1);
        Play.Frames(1, KeyCode.Space);
        Assert.Equal(8f, Body.velocity.y);
        Play.Frames(20, KeyCode.Space);
        Assert.True(Pedro.position.y > 2);
        Play.Frames(100, KeyCode.Space);
        Assert.Equal(0.5f, Pedro.position.y, 3);
    }

    [Fact]
    public void LettingSpaceGoWhileRisingCutsTheJump()
    {
        Play.Frames(1);
        Play.Frames(3, KeyCode.Space);
        var rising = Body.velocity.y;
        Play.Frames(1);
        Assert.InRange(Body.velocity.y, 0.01f, rising * 0.6f);
    }

    [Fact]
    public void CoyoteTimeAllowsAJumpOnlyJustAfterLeavingTheGround()
    {
        Play.Frames(1);
        GameObject.Destroy(level.ground);
        Play.Frames(5);
        Play.Frames(1, KeyCode.Space);
        Assert.Equal(8f, Body.velocity.y);

        var late = new Level();
        Play.Frames(1);
        GameObject.Destroy(late.ground);
        Play.Frames(15);
        Play.Frames(1, KeyCode.Space);
        Assert.True(late.pedro.GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void DashHoldsItsSpeedForItsDurationThenWalkingResumes()
    {
        Play.Frames(2, KeyCode.D);
        Play.Frames(1, KeyCode.D, KeyCode.Q);
        Assert.Equal(20f, Body.velocity.x);
        Play.Frames(6);
        Assert.Equal(20f, Body.velocity.x);
        Play.Frames(10, KeyCode.D);
        Assert.Equal(10f, Body.velocity.x);
    }

    [Fact]
    public void ClimbsALadderAndStopsClimbingOffIt()
    {
        Level.Box(Level.Obj("Escada", 0, 2, "Escada"), 1, 4, true);
        Play.Frames(12, KeyCode.W);
        Assert.True(Pedro.position.y > 1.5f, $"y = {Pedro.position.y}");
        Play.Frames(200, KeyCode.W, KeyCode.D);
        Assert.Equal(0.5f, Pedro.position.y, 3);
    }

    [Fact]
    public void CollectsWeightsAndIsTransformedAtEight()
    {
        Play.Frames(20, KeyCode.D);
        Assert.Equal(1, PlayerController.PesoCounter);
        Assert.Equal("1", level.pesoText.text);
        Assert.Null(GameObject.FindWithTag("Peso"));
        Assert.False(Animator.GetBool(SystemStrings.Transformed));

        for (int i = 0; i < 7; i++) Level.Box(Level.Obj("Peso", Pedro.position.x, 0.5f, "Peso"), 0.5f, 0.5f, true);
        Play.Frames(2);
        Assert.Equal(8, PlayerController.PesoCounter);
        Assert.True(Animator.GetBool(SystemStrings.Transformed));
    }

    [Fact]
    public void DiesAtZeroHealthOrOnMorte()
    {
        Play.Frames(1);
        Assert.Equal(3f, level.health.value);
        PlayerController.TakeDamage();
        PlayerController.TakeDamage();
        Assert.Equal(1, PlayerController.currentHealth);
        Assert.True(PlayerController.Alive);
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
        PlayerController.TakeDamage();
        Assert.False(PlayerController.Alive);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        new Level();
        Play.Frames(1);
        Level.Box(Level.Obj("Morte", 0, 0.5f, "Morte"), 1, 1, true);
        Play.Frames(1);
        Assert.False(PlayerController.Alive);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AnimatorFollowsPunchRunningGroundAndJump()
    {
        Play.Press(KeyCode.E);
        Assert.True(Animator.GetBool(SystemStrings.Punch));
        Play.Frames(1, KeyCode.D);
        Assert.True(Animator.GetBool(SystemStrings.IsRunning));
        Assert.False(level.pedro.GetComponent<SpriteRenderer>().flipX);
        Play.Frames(1, KeyCode.A);
        Assert.True(level.pedro.GetComponent<SpriteRenderer>().flipX);
        Play.Frames(1);
        Assert.False(Animator.GetBool(SystemStrings.IsRunning));
        Play.Frames(1, KeyCode.Space);
        Assert.True(Animator.GetBool(SystemStrings.IsGrounded));
        Assert.True(Animator.GetBool(SystemStrings.Jump));
        Play.Frames(20, KeyCode.Space);
        Assert.False(Animator.GetBool(SystemStrings.IsGrounded));
        Assert.False(Animator.GetBool(SystemStrings.Jump));
    }
}
