/*
 * Keeps health and lives: Awake fills health, and DamagePlayer trades an emptied bar for one life
 * and a refill.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour {

    public static StatsManager instance;

    public float maxHealth = 100f;
    public int lives = 3;

    private float health;

    void Awake () {
        instance = this;
        health = maxHealth;
    }

    public float GetHealth () {
        return health;
    }

    public void SetHealth (int value) {
        health = value;
    }

    public void GiveHealth (int amount) {
        // Health is capped at maxHealth: 90 plus 25 gives 100, not 115.
        health = Mathf.Min(health + amount, maxHealth);
    }

    /// <summary>
    /// Running out of health costs a life and refills health for the next one.
    /// </summary>
    public void DamagePlayer (float damage) {
        health -= damage;
        // Overkill is not carried over: at 10 health a hit of 30 drops one life and refills health
        // to 100.
        if (health <= 0f) {
            lives--;
            health = maxHealth;
        }
    }

    public int GetLives () {
        return lives;
    }

    public void SetLives (int value) {
        lives = value;
    }
}
