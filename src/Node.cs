/*
 * A trigger volume marking one stop on the player's route. When the MainCamera-tagged player
 * enters an incomplete node, the node turns active, SpawnManager spawns zombies with NodeManager's
 * node counter plus one, and the camera may turn to a look target. Nodes needing zero kills
 * advance NodeManager at once, and leaving marks the node complete. Directional nodes also show
 * the arrow objects found by tag to match their Directions value, and clear InGameUI's direction
 * flags when the player leaves.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Node : MonoBehaviour {
    const string PLAYER = "MainCamera";
    public Node_Properties properties;
    public SpawnNode[] _spawnNodes;

    public bool isDirectionalNode;
    public Directions directions;

    GameObject _leftArrow;
    GameObject _rightArrow;
    GameObject _upArrow;

    void Start() {
       
        // Forced to a trigger so the player passes through and OnTriggerEnter and OnTriggerExit
        // fire.
        if (!collider.isTrigger) {
            collider.isTrigger = true;
        } // End if   
        _spawnNodes = GetComponentsInChildren<SpawnNode>();
        if (isDirectionalNode) {
            // Looked up once; a missing tag leaves the field null, and SetArrows then throws.
            _leftArrow = GameObject.FindGameObjectWithTag("leftarrow");
            _rightArrow = GameObject.FindGameObjectWithTag("rightarrow");
            _upArrow = GameObject.FindGameObjectWithTag("uparrow");

        }
    }

    void Update() {
        if (isDirectionalNode) {
            SetNodeToAdvanceTo();
        }
    }

    void OnTriggerEnter(Collider col) {
        
        // _complete is set on exit, so re-entering a node already left spawns nothing more.
        if (col.CompareTag(PLAYER) && !properties._complete) {
            properties._active = true;
            SpawnManager.instance.SpawnZombies(NodeManager.instance.GetNodeIter() + 1);
            if (properties.lookTarget != null) {
                NodeManager.instance.LookTo(properties.lookTarget);
            }

        }
        // This runs even for a completed node, so a zero-kill node advances again on every player
        // entry.
        if (col.CompareTag(PLAYER) && properties._requiredKills == 0) {
            NodeManager.instance.AdvanceNode();
           
            
        }

        // This runs for any collider that enters, not only the player.
        if (isDirectionalNode) {
            // The arguments are up, right, left: FORWARD_RIGHT passes (true, true, false), which
            // shows up and right.
            switch (directions) {
                case Directions.FORWARD:
                    SetArrows(true,false, false);
                    break;
                case Directions.FORWARD_LEFT:
                    SetArrows(true, false, true);
                    break;
                case Directions.FORWARD_RIGHT:
                    SetArrows(true, true, false);
                    break;
                case Directions.LEFT:
                    SetArrows(false, false, true);
                    break;
                case Directions.RIGHT:
                    SetArrows(false, true, false);
                    break; 
                case Directions.LEFT_RIGHT:
                    SetArrows(false, true, true);
                    break;
            }

        }
    }

    void SetNodeToAdvanceTo() {
        // The three flags are only logged here; no node is chosen.
        if (InGameUI.instance.leftHit) {
            Debug.Log("wheey");


        } if (InGameUI.instance.rightHit) {
            Debug.Log("wheey");


        } if (InGameUI.instance.forwardHit) {
            Debug.Log("wheey");


        }

       
    }

    void SetArrows(bool up, bool right, bool left) {
        _upArrow.SetActive(up);
        _leftArrow.SetActive(left);
        _rightArrow.SetActive(right);
    }

    void OnTriggerExit(Collider col) {
        if (col.CompareTag(PLAYER)) {
            properties._active = false;
            properties._complete = true;
            
        }
        if (isDirectionalNode && col.CompareTag(PLAYER)) {
            InGameUI.instance.leftHit = false;
            InGameUI.instance.rightHit = false;
            InGameUI.instance.forwardHit = false;
        }
    }

    Transform LookTarget() {
        return properties.lookTarget;
    }

    int GetNumKills() {
        return properties._currentKills;
    }
    
    int GetRequiredKills() {
        return properties._requiredKills;
    }

    bool IsPlayerAt() {
        return properties._active;
    }

    public float MoveToTime() {
        return properties._moveToTime;
    }
}
