// Stands in for the Unity engine's physics, which is not on this machine: 2D bodies fall and take
// forces, boxes report their contacts to the scripts, with no collision response. 3D raycasts
// find nothing, as the game has no 3D bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;
        public bool simulated = true;
        Vector2 force;

        // As the engine's default mode, the force acts over the next physics step.
        public void AddForce(Vector2 force) => this.force += force;

        internal void Move(float dt)
        {
            velocity += (Physics2D.gravity + force / mass) * dt;
            force = new Vector2(0, 0);
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        internal static readonly Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody2D body in Engine.All<Rigidbody2D>().Where(b => b.simulated))
            {
                body.Move(dt);
            }
            List<BoxCollider2D> boxes = Engine.All<BoxCollider2D>().Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!a || !b || a.gameObject == b.gameObject || !(Moving(a) || Moving(b)) || !Overlap(a, b))
                    {
                        continue;
                    }
                    bool entered = !touching.Contains((a, b));
                    now.Add((a, b));
                    // No OnTriggerExit2D or OnCollisionExit2D is ever sent when a pair stops
                    // overlapping, unlike Unity; the pair only drops out of touching.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (entered)
                        {
                            Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                            Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                        }
                        Engine.Send(a.gameObject, "OnTriggerStay2D", b);
                        Engine.Send(b.gameObject, "OnTriggerStay2D", a);
                    }
                    else if (entered)
                    {
                        Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        static bool Moving(Collider2D box) => box.GetComponent<Rigidbody2D>() is Rigidbody2D body && body.simulated;

        /// <summary>
        /// Boxes are axis-aligned and centred on the object's position. Rotation, scale and
        /// collider offset are ignored here, though Unity applies them. For example, along x a
        /// 1-wide box at 0 and a 5-wide box at 2.9 overlap, as 5.8 &lt; 6.
        /// </summary>
        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            return false;
        }
    }

    public struct Plane
    {
        Vector3 normal;
        float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal;
            distance = -Vector3.Dot(inNormal, inPoint);
        }

        public bool Raycast(Ray ray, out float enter)
        {
            float facing = Vector3.Dot(ray.direction, normal);
            enter = facing == 0 ? 0 : -(Vector3.Dot(ray.origin, normal) + distance) / facing;
            return facing != 0 && enter > 0;
        }
    }
}
