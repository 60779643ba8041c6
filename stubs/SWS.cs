// Stand-in for the Simple Waypoint System asset (namespace SWS): a path is its child transforms, and
// one plain mover walks them at a fixed speed. Waypoint events are left to the host. Not the asset.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints
        {
            get
            {
                Transform[] points = new Transform[transform.childCount];
                for (int i = 0; i < points.Length; i++) points[i] = transform.GetChild(i);
                return points;
            }
        }
    }

    public class Tween
    {
        public bool isPaused;
    }

    /// <summary>Starts at waypoint currentPoint and walks on; currentPoint is the last waypoint reached.</summary>
    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public int currentPoint;
        public float speed = 5f;
        public bool onStart = true;
        public Tween tween;

        void Start()
        {
            if (onStart) StartMove();
        }

        public void StartMove()
        {
            transform.position = pathContainer.waypoints[currentPoint].position;
            tween = new Tween();
        }

        public void Pause()
        {
            if (tween != null) tween.isPaused = true;
        }

        public void Resume()
        {
            if (tween != null) tween.isPaused = false;
        }

        void Update()
        {
            if (tween == null || tween.isPaused) return;
            Transform[] points = pathContainer.waypoints;
            if (currentPoint + 1 >= points.Length) { tween = null; return; }
            Vector3 next = points[currentPoint + 1].position;
            transform.position = Vector3.MoveTowards(transform.position, next, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, next) < 0.001f) currentPoint++;
        }
    }

    public class bezierMove : splineMove { }

    /// <summary>Sends its NavMeshAgent from waypoint to waypoint; currentPoint is the one it heads for.</summary>
    public class navMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public int currentPoint;
        public bool onStart = true;
        bool paused = true;

        NavMeshAgent agent { get { return GetComponent<NavMeshAgent>(); } }

        void Start()
        {
            if (onStart) Resume();
        }

        public void Pause(bool halt)
        {
            paused = true;
            if (halt) agent.SetDestination(transform.position);
        }

        public void ChangeSpeed(float value)
        {
            agent.speed = value;
        }

        public void Resume()
        {
            paused = false;
            agent.SetDestination(pathContainer.waypoints[currentPoint].position);
        }

        void Update()
        {
            if (paused || agent.remainingDistance > agent.stoppingDistance || currentPoint + 1 >= pathContainer.waypoints.Length) return;
            currentPoint++;
            agent.SetDestination(pathContainer.waypoints[currentPoint].position);
        }
    }
}
