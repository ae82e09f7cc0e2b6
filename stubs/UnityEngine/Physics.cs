// Stand-in for Unity's physics types (Rigidbody, WheelCollider, Physics.Raycast), written from what the
// game's scripts call. It simulates nothing: velocity, wheel rpm, ground hits and the ground's height
// are what the caller sets, and forces are only summed for the caller to read.
using System;

namespace UnityEngine
{
    public enum RigidbodyInterpolation
    {
        None,
        Interpolate
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionZ = 8,
        FreezeRotationY = 32
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float angularDrag;
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public RigidbodyInterpolation interpolation;
        public RigidbodyConstraints constraints;

        /// <summary>The sum of the forces applied, in world space; nothing moves the body by it.</summary>
        public Vector3 force;

        public void AddForce(Vector3 force)
        {
            this.force = this.force + force;
        }

        public void AddRelativeForce(Vector3 force)
        {
            this.force = this.force + transform.rotation * force;
        }
    }

    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip;
        public float extremumValue;
        public float asymptoteSlip;
        public float asymptoteValue;
        public float stiffness;
    }

    public struct WheelHit
    {
        public float force;
        public float sidewaysSlip;
        public Vector3 point;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class WheelCollider : Component
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public float mass = 1;
        public float rpm;
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public JointSpring suspensionSpring;
        public WheelFrictionCurve forwardFriction;
        public WheelFrictionCurve sidewaysFriction;

        /// <summary>What the wheel touches, as the caller sets it; null while it is in the air.</summary>
        public WheelHit? groundHit;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit ?? default(WheelHit);
            return groundHit.HasValue;
        }
    }

    public static class Physics
    {
        /// <summary>The height of the flat ground that rays hit, as the caller sets it.</summary>
        public static float groundHeight;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 unit = direction / direction.magnitude;
            if (unit.y >= 0 || origin.y < groundHeight) return false;
            float distance = (origin.y - groundHeight) / -unit.y;
            if (distance > maxDistance) return false;
            hitInfo.point = origin + unit * distance;
            return true;
        }
    }
}
