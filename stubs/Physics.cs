// Stand-in for Unity's 2D physics: not rebuilt. Forces and torques change velocities and nothing
// moves; no contact is detected: the start (host/) sends the contact messages by name.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public struct JointAngleLimits2D
    {
        public float min, max;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class HingeJoint2D : Component
    {
        public JointAngleLimits2D limits;
        public bool useMotor;
    }

    public static class Physics2D
    {
        public static float maxTranslationSpeed, maxRotationSpeed;
    }
}
