// Stand-in for the engine: an orthographic camera looking forward over a fixed pixel screen,
// with the ray and plane maths that turn the mouse into world points. Nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public const float pixelWidth = 800f;
        public const float pixelHeight = 600f;

        /// <summary>
        /// Half the screen's height in world units.
        /// </summary>
        public float orthographicSize = 5f;

        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        private float UnitsPerPixel
        {
            get { return 2f * orthographicSize / pixelHeight; }
        }

        /// <summary>
        /// The screen point's z is the distance in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3(
                camera.x + (position.x - pixelWidth / 2f) * UnitsPerPixel,
                camera.y + (position.y - pixelHeight / 2f) * UnitsPerPixel,
                camera.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3(
                (position.x - camera.x) / UnitsPerPixel + pixelWidth / 2f,
                (position.y - camera.y) / UnitsPerPixel + pixelHeight / 2f,
                position.z - camera.z);
        }

        /// <summary>
        /// A ray from the camera plane under the screen point, looking forward.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    public struct Plane
    {
        private readonly Vector3 normal;
        private readonly float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        /// <summary>
        /// False with enter 0 for a parallel ray, false with a negative enter for a plane behind it.
        /// </summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
            return enter > 0f;
        }
    }
}
