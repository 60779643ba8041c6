/*
 * A node's settings and kill count, which Enemy.Kill compares with _requiredKills.
 */
using UnityEngine;

[System.Serializable]
public class Node_Properties {
    public bool _active;
    public bool _complete;
    public Transform lookTarget;
    public int _requiredKills;
    public int _currentKills;
    public float _moveToTime;
}
