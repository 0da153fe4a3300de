/*
 * Tests the shared components on objects built by hand, with no scene loaded, stepping time
 * through PlayerLoop. Dispose unloads what each test made so the next test starts empty.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SharedComponentTests : IDisposable
{
    public void Dispose()
    {
        PlayerLoop.Unload();
    }

    [Fact]
    public void ArrowIsLaunchedOntoATargetAtItsOwnHeight()
    {
        var arrow = new GameObject("Arrow").AddComponent<Arrow>();
        arrow.Rigidbody = arrow.gameObject.AddComponent<Rigidbody>();
        arrow.transform.position = new Vector3(1, 2, 3);
        var target = new GameObject("Target").transform;
        target.position = new Vector3(7, 2, 11);

        // From (1, 2, 3) to (7, 2, 11) is 10 units across at equal height. The arrow must leave at
        // 30 degrees, and the projectile formula, with flight time 2vy/g, must land it on the
        // target.
        arrow.Execute(target, 1);

        var velocity = arrow.Rigidbody.velocity;
        Assert.Equal(30f, (float)(Math.Atan2(velocity.y, Math.Sqrt(velocity.x * velocity.x + velocity.z * velocity.z)) * 180 / Math.PI), 2);
        float flightTime = 2 * velocity.y / Physics.gravity.magnitude;
        var landing = arrow.transform.position + velocity * flightTime + Physics.gravity * (flightTime * flightTime / 2);
        Assert.Equal(7f, landing.x, 2);
        Assert.Equal(2f, landing.y, 2);
        Assert.Equal(11f, landing.z, 2);
        // The arrow faces the target level, 6/10 along x; facing along its upward velocity would
        // give about 0.52.
        Assert.Equal(0.6f, arrow.transform.forward.x, 3);
    }

    [Fact]
    public void PlayerMoveWalksForwardOnlyWhileActive()
    {
        var body = new GameObject("Body");
        var move = body.AddComponent<PlayerMove>();
        move.MainBody = body.transform;
        move.Animator = body.AddComponent<Animator>();
        move.Speed = 2;

        // While inactive nothing moves. Once active at speed 2, 1.5 s gives z 3 with Movespeed 1.
        PlayerLoop.Run(1);
        Assert.Equal(0f, body.transform.position.z);

        move.Active = true;
        PlayerLoop.Run(1.5f);
        Assert.Equal(3f, body.transform.position.z, 2);
        Assert.Equal(1f, move.Animator.GetFloat("Movespeed"));

        // UpdateMovement sets Movespeed to 0.5 and a speed of 4, so 0.5 s more carries the body
        // from z 3 to z 5.
        move.UpdateMovement(0.5f, 4);
        PlayerLoop.Run(0.5f);
        Assert.Equal(5f, body.transform.position.z, 2);
        Assert.Equal(0.5f, move.Animator.GetFloat("Movespeed"));

        // Deactivating stops the body and zeroes Movespeed.
        move.Active = false;
        PlayerLoop.Run(1);
        Assert.Equal(5f, body.transform.position.z, 2);
        Assert.Equal(0f, move.Animator.GetFloat("Movespeed"));
    }

    [Fact]
    public void BlendShapeExampleRampsShapeZeroOneStepAFrame()
    {
        var body = new GameObject("Body");
        var skin = body.AddComponent<SkinnedMeshRenderer>();
        skin.sharedMesh = new Mesh { blendShapeCount = 2 };
        body.AddComponent<BlendShapeExample>();

        // The weight rises by one a frame from 0, so after 50 frames it reads 49. After 150 frames
        // it holds at 99 instead of 149, and shape 1 is untouched.
        PlayerLoop.Run(50 * PlayerLoop.FrameTime);
        Assert.Equal(49f, skin.GetBlendShapeWeight(0));

        PlayerLoop.Run(100 * PlayerLoop.FrameTime);
        Assert.Equal(99f, skin.GetBlendShapeWeight(0));
        Assert.Equal(0f, skin.GetBlendShapeWeight(1));
    }

    [Fact]
    public void PlayAnimationPlaysOnStart()
    {
        var animated = new GameObject("Animated");
        var play = animated.AddComponent<PlayAnimation>();
        play.animation = animated.AddComponent<Animation>();
        Assert.False(play.animation.isPlaying);

        // One frame is enough for Start to play the animation.
        PlayerLoop.Frame(PlayerLoop.FrameTime);

        Assert.True(play.animation.isPlaying);
    }
}
