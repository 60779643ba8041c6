using UnityEngine;
using SWS;

public class NodeManager : MonoBehaviour {

    public static NodeManager instance;

    /// <summary>
    /// The level's nodes in the order the camera's path reaches them.
    /// </summary>
    public Node[] nodes;

    private int nodeIter;

    void Awake () {
        instance = this;
    }

    public int GetNodeIter () {
        return nodeIter;
    }

    /// <summary>
    /// Moves on to the next node and sends the camera on along its path.
    /// </summary>
    public void AdvanceNode () {
        nodeIter++;
        Camera.main.GetComponent<splineMove>().Resume();
    }

    public void LookTo (Transform target) {
        Camera.main.transform.LookAt(target);
    }
}
