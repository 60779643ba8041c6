using UnityEngine;

/// <summary>
/// A pooled zombie: killing it scores its points and counts toward the current node's kills.
/// </summary>
public class Enemy : MonoBehaviour {

    public float maxHealth = 100f;
    public int points = 10;

    private float health;

    void OnEnable () {
        // Full again each time the pool hands the object out.
        health = maxHealth;
    }

    public void Hit (float damage) {
        health -= damage;
        if (health <= 0f) {
            Kill();
        }
    }

    public void Kill () {
        InGameUI.instance.SetPoints(InGameUI.instance.GetPoints() + points);
        Node node = NodeManager.instance.nodes[NodeManager.instance.GetNodeIter()];
        node.properties._currentKills++;
        if (node.properties._currentKills == node.properties._requiredKills) {
            NodeManager.instance.AdvanceNode();
        }
        // Deactivated rather than destroyed, so the pool can hand it out again.
        gameObject.SetActive(false);
    }
}
