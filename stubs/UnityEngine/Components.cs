// Stand-in for Unity (UnityEngine): the components the scripts use, with a plain orthographic camera and sphere colliders.
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();

		internal override Component Copy ()
		{
			var copy = (Renderer)base.Copy ();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Material material = new Material ();
	}

	public class Texture : Object
	{
	}

	// A blank placeholder for the game's missing art.
	public class Texture2D : Texture
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 position => transform.position;
	}

	// A sphere of the given radius around the object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;

		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 toCentre = transform.position - ray.origin, d = ray.direction;
			float along = toCentre.x * d.x + toCentre.y * d.y + toCentre.z * d.z;
			Vector3 off = toCentre - new Vector3 (d.x * along, d.y * along, d.z * along);
			return along >= 0 && along <= maxDistance && off.x * off.x + off.y * off.y + off.z * off.z <= radius * radius;
		}
	}

	// Orthographic, looking along +z: the screen shows 18 x 10 units around the camera, origin bottom left.
	public class Camera : Behaviour
	{
		const float pixelsPerUnit = 72;

		public static Camera main => (Camera)Engine.objects.Where (o => o).Select (o => o.GetComponent (typeof(Camera))).FirstOrDefault (c => c != null);

		public Ray ScreenPointToRay (Vector2 position)
		{
			Vector3 p = transform.position;
			return new Ray (new Vector3 (p.x + (position.x - Screen.width / 2f) / pixelsPerUnit, p.y + (position.y - Screen.height / 2f) / pixelsPerUnit, p.z), new Vector3 (0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3 (p.x * pixelsPerUnit + Screen.width / 2f, p.y * pixelsPerUnit + Screen.height / 2f, p.z);
		}
	}
}
