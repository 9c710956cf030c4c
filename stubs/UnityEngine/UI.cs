// Stand-in for the game engine's UI, navigation and scene-management namespaces: Slider and Text,
// NavMeshAgent (moves in a straight line toward its destination), and the two namespaces that the
// scripts name in using lines only.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		float current;
		public bool interactable = true;
		/// <summary>Kept within 0..1.</summary>
		public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool pathPending { get { return false; } }
		public bool hasPath { get; private set; }
		public Vector3 velocity { get; private set; }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0; } }
		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }

		internal override void Tick(float deltaTime, float realDeltaTime)
		{
			velocity = Vector3.zero;
			if (!enabled || !hasPath || deltaTime <= 0 || remainingDistance <= stoppingDistance) return;
			Vector3 from = transform.position;
			transform.position = Vector3.MoveTowards(from, target, speed * deltaTime);
			velocity = (transform.position - from) / deltaTime;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
