// Stand-in for Unity's built-in components: they keep their state and do no rendering, sound or physics.
// NavMeshAgent moves its object straight toward its destination (no navigation mesh).
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component { }

	// What the host hands to OnCollisionEnter: the other object's side of a collision.
	public class Collision {
		public GameObject gameObject;
		public Collider collider;
		public Transform transform;
		public Collision (Collider other) {
			collider = other;
			gameObject = other.gameObject;
			transform = other.transform;
		}
	}

	public enum RigidbodyConstraints { None = 0 }

	// Keeps its velocity, the forces added and its flags; it moves nothing.
	public class Rigidbody : Component {
		public Vector3 velocity, force;
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public RigidbodyConstraints constraints;
		public void AddForce (Vector3 f) { force += f; }
		public void AddTorque (Vector3 t) { }
	}

	public class Light : Behaviour {
		public Color color;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	// Keeps the name of the clip that plays.
	public class Animation : Behaviour {
		public string playing;
		public void Play (string clip) { playing = clip; }
		public void CrossFade (string clip) { playing = clip; }
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour {
		// A ray from the camera along its forward, wherever the point is.
		public Ray ScreenPointToRay (Vector3 position) { return new Ray (transform.position, transform.forward); }
	}

	public class Sprite : Object { }

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 destination;
		bool moving;

		public bool SetDestination (Vector3 target) {
			destination = target;
			moving = true;
			return true;
		}

		void Update () {
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (moving) transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
		}
	}
}
