/*
 * Each time this component is enabled, it calls Reset on six classes, in the listed order.
 */
using UnityEngine;

public class ResetStatics : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

    void OnEnable() {
        AcheivementsManager.Reset();
        GameManager.Reset();
        AchievementsSensor.Reset();
        EndLevelUi.Reset();
        InGameUI.Reset();
        PoolManager.Reset();
    }
}
