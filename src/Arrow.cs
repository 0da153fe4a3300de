/*
 * Turns the arrow toward a target and sets its rigidbody velocity from a trajectory calculation
 * aimed at the target's position.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public Rigidbody Rigidbody;

    public void Execute(Transform target, float power)
    {
        transform.LookAt(target);

        Rigidbody.velocity = ProjectileController.Trajectory.CalculateVelocity(transform.position, target.position, 30);
    }
}
