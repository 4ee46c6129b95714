// A stand-in for Unity's camera, renderers and physics (not Unity itself): an orthographic camera's
// screen, viewport and world maths, and raycasts against quads. Nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { Camera[] cameras = FindObjectsOfType<Camera>(); return cameras.Length > 0 ? cameras[0] : null; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// z is the distance in front of the camera, which looks along +z.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 at = transform.position;
			float height = orthographicSize * 2;
			return new Vector3(at.x + (position.x - 0.5f) * height * pixelWidth / pixelHeight, at.y + (position.y - 0.5f) * height, at.z + position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material(Material source)
		{
			color = source.color;
		}

		internal Material()
		{
		}

		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color") color = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component CloneTo(GameObject copy)
		{
			var clone = (Renderer)base.CloneTo(copy);
			clone.material = new Material(material);
			return clone;
		}
	}

	public static class Physics
	{
		// The nearest collider in front of the ray's origin whose quad, position +- localScale / 2
		// in x and y, holds the ray. Rays here run along +z, as the camera's do.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				Vector3 at = c.transform.position;
				Vector3 size = c.transform.localScale;
				float distance = at.z - ray.origin.z;
				if (distance >= 0 && distance < nearest && Mathf.Abs(ray.origin.x - at.x) <= size.x / 2 && Mathf.Abs(ray.origin.y - at.y) <= size.y / 2)
				{
					nearest = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
