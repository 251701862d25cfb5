// Stand-in for Unity's camera and physics queries: an orthographic camera looking along +z, box colliders
// (axis-aligned, unscaled) and a raycast that finds the nearest box under the ray.
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 min { get { return transform.position + center - size / 2; } }
        internal Vector3 max { get { return transform.position + center + size / 2; } }

        internal bool overlaps(BoxCollider other)
        {
            return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y && min.z <= other.max.z && max.z >= other.min.z;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var c = transform.position;
            return new Ray { origin = new Vector3(c.x + (position.x / Screen.width * 2 - 1) * halfWidth, c.y + (position.y / Screen.height * 2 - 1) * orthographicSize, c.z) };
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(((position.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((position.y - c.y) / orthographicSize + 1) / 2 * Screen.height, position.z - c.z);
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            var o = ray.origin;
            hitInfo = new RaycastHit();
            // Only BoxCollider components are tested, and the ray always runs along +z from its
            // origin, unlike Unity's Raycast, which hits any collider type along the ray's
            // direction.
            hitInfo.collider = Engine.objects.Where(x => x.activeInHierarchy).SelectMany(x => x.components.OfType<BoxCollider>())
                .Where(b => b.min.x <= o.x && o.x <= b.max.x && b.min.y <= o.y && o.y <= b.max.y && b.max.z >= o.z)
                .OrderBy(b => b.min.z).FirstOrDefault();
            return hitInfo.collider != null;
        }
    }
}
