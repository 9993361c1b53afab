// The engine's stand-in: bodies, boxes, contacts and rays; no physics solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float scale = (mode == ForceMode2D.Force ? Time.deltaTime : 1) / mass;
            velocity = new Vector2(velocity.x + force.x * scale, velocity.y + force.y * scale);
        }

        public void AddTorque(float torque, ForceMode2D mode)
        {
            angularVelocity += torque * (mode == ForceMode2D.Force ? Time.deltaTime : 1) / mass;
        }
    }

    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>The nearest box on a layer in the mask that the segment crosses.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            float[] from = { origin.x, origin.y };
            float[] step = { direction.x / length, direction.y / length };
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = distance;
            foreach (Collider2D box in Boxes().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float[] centre = { box.transform.position.x, box.transform.position.y };
                float[] half = { box.size.x / 2, box.size.y / 2 };
                float enter = 0;
                float leave = nearest;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (step[axis] == 0)
                    {
                        if (Math.Abs(from[axis] - centre[axis]) > half[axis])
                        {
                            enter = float.MaxValue;
                        }
                        continue;
                    }
                    float t1 = (centre[axis] - half[axis] - from[axis]) / step[axis];
                    float t2 = (centre[axis] + half[axis] - from[axis]) / step[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= leave)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        static List<Collider2D> Boxes()
        {
            return Engine.scene.SelectMany(o => o.components).OfType<Collider2D>().ToList();
        }

        static bool Dynamic(Rigidbody2D body)
        {
            return body != null && !body.isKinematic;
        }

        /// <summary>
        /// Moves the bodies, finds the boxes that touch, sets a body that meets a bodiless box from
        /// above on top of it, and sends the collision messages.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.scene.SelectMany(o => o.components).OfType<Rigidbody2D>())
            {
                if (!body.isKinematic)
                {
                    body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                }
                Transform t = body.transform;
                t.position = new Vector3(t.position.x + body.velocity.x * Time.deltaTime, t.position.y + body.velocity.y * Time.deltaTime, t.position.z);
                t.Rotate(0, 0, body.angularVelocity * Time.deltaTime);
            }
            List<Collider2D> boxes = Boxes();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i];
                    Collider2D b = boxes[j];
                    Rigidbody2D bodyA = a.GetComponent<Rigidbody2D>();
                    Rigidbody2D bodyB = b.GetComponent<Rigidbody2D>();
                    float overlapX = (a.size.x + b.size.x) / 2 - Math.Abs(a.transform.position.x - b.transform.position.x);
                    float overlapY = (a.size.y + b.size.y) / 2 - Math.Abs(a.transform.position.y - b.transform.position.y);
                    if (!(Dynamic(bodyA) || Dynamic(bodyB)) || overlapX < -0.01f || overlapY < -0.01f)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (bodyB == null)
                    {
                        Land(a, bodyA, b, overlapX, overlapY);
                    }
                    else if (bodyA == null)
                    {
                        Land(b, bodyB, a, overlapX, overlapY);
                    }
                }
            }
            foreach (var pair in now)
            {
                Tell(pair, touching.Contains(pair) ? "OnCollisionStay2D" : "OnCollisionEnter2D");
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)))
            {
                Tell(pair, "OnCollisionExit2D");
            }
            touching = now;
        }

        static void Land(Collider2D box, Rigidbody2D body, Collider2D ground, float overlapX, float overlapY)
        {
            Transform t = box.transform;
            if (Dynamic(body) && t.position.y > ground.transform.position.y && overlapY < overlapX)
            {
                t.position.y = ground.transform.position.y + (ground.size.y + box.size.y) / 2;
                body.velocity.y = Math.Max(body.velocity.y, 0);
            }
        }

        static void Tell((Collider2D, Collider2D) pair, string message)
        {
            (Collider2D a, Collider2D b) = pair;
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(m, message, new Collision2D { gameObject = b.gameObject, collider = b });
            }
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(m, message, new Collision2D { gameObject = a.gameObject, collider = a });
            }
        }
    }
}
