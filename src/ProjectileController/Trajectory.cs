/*
 * Computes a launch velocity that carries a projectile from source to destination at a given
 * launch angle in degrees. It uses the projectile range formula with gravity as a positive
 * magnitude, which defaults to the length of Physics.gravity.
 */
using UnityEngine;

namespace ProjectileController {
    public static class Trajectory
    {
        private static Vector3 _CalculateVelocity(Vector3 source, Vector3 destination, float angle, float gravity)
        {
            Vector3 direction = destination - source;

            float yOffset = direction.y;

            direction.y = 0f;

            float distance = direction.magnitude;

            float velocityAngle = angle * Mathf.Deg2Rad;

            // The direction becomes the horizontal run plus a rise at the launch angle. For
            // example, a distance of 10 at 45 degrees gives y = 10.
            direction.y = distance * Mathf.Tan(velocityAngle);

            // The target's height difference is folded into an effective range before solving for
            // speed.
            distance += yOffset / Mathf.Tan(velocityAngle);

            // This gives speed squared = range * g / sin(2θ). For example, range 10, g 9.81 and 45
            // degrees give 98.1, so the speed is about 9.9.
            float speedSquared = distance * gravity / Mathf.Sin(2f * velocityAngle);

            float speed = Mathf.Sqrt(speedSquared);

            return speed * direction.normalized;
        }

        public static Vector3 CalculateVelocity(Vector3 source, Vector3 destination, float angle, float gravity) => _CalculateVelocity(source, destination, angle, gravity);

        public static Vector3 CalculateVelocity(Vector3 source, Vector3 destination, float angle) => _CalculateVelocity(source, destination, angle, Physics.gravity.magnitude);
    }
}
