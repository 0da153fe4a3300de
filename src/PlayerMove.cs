/*
 * Moves the main body forward along world z at Speed per second on each Tick while active. It
 * keeps the animator's Movespeed parameter in step: 1 on activation, 0 on deactivation, or a given
 * value through UpdateMovement.
 */
using BizKit.Essentials;
using DG.Tweening;
using UnityEngine;

public class PlayerMove : Activatable
{
    [Header("Properties")]
    public Transform MainBody;
    public float Speed;

    public Animator Animator;

    protected override void Tick()
    {
        // Scaling by deltaTime makes the distance per second equal Speed; for example, a Speed of
        // 5 moves 5 units a second at any frame rate.
        MainBody.transform.position += Vector3.forward * Speed * Time.deltaTime;
    }

    protected override void OnActivate()
    {
        base.OnActivate();
        Animator.SetFloat("Movespeed", 1);
    }
    protected override void OnDeactivate()
    {
        base.OnDeactivate();
        Animator.SetFloat("Movespeed", 0);
    }

    public void UpdateMovement(float animMs, float speed)
    {
        Speed = speed;
        Animator.SetFloat("Movespeed", animMs);
    }
}
