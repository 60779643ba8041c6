using UnityEngine;
using System.Collections;
using SWS;

/// <summary>
/// Each method here is called by name from path events, so a method with no visible caller is not
/// unused.
/// </summary>
public class MessageReceiver : MonoBehaviour {



    //responses to what happened

    private void MyMethod()
    {
    }


    //print some text to console
    private void PrintText(string text)
    {
        Debug.Log(text);
    }

    //rotate sprite of splineMove object
    private void RotateSprite(float newRot)
    {
        // Only the y angle changes, so the other rotation axes are kept.
        Vector3 rot = transform.eulerAngles;
        rot.y = newRot;
        transform.eulerAngles = rot;
    }


    //Set the destination of navMove object before resuming move
    private IEnumerator SetDestination(Object target)
    {
        // Both components must be on this object, or the calls below throw.
        NavMeshAgent agent = this.GetComponent<NavMeshAgent>();
        navMove myMove = this.GetComponent<navMove>();

        //convert target (just a cast)
        GameObject tar = (GameObject)target;

        //pause navigation and set speed
        myMove.Pause(false);
        myMove.ChangeSpeed(4.0f);
        agent.SetDestination(tar.transform.position);

        //wait for calculation
        while (agent.pathPending)
        {
            yield return null;
        }

        // Distance waiting starts only after the path is calculated, because remainingDistance is
        // not reliable while a path is pending.
        float remain = agent.remainingDistance;

        //wait while moving
        //Note that infinity is for the first check	on unity 4.x
        while (remain == Mathf.Infinity || (remain - agent.stoppingDistance > Mathf.Epsilon || agent.pathStatus == NavMeshPathStatus.PathInvalid))
        {
            //set distance again
            remain = agent.remainingDistance;
            yield return null;
        }

        //hold position for 4 seconds
        yield return new WaitForSeconds(4.0f);

        //reset speed and resume until destination is reached	
        myMove.ChangeSpeed(1.5f);
        myMove.Resume();
    }


    //activate object for 6 seconds
    private IEnumerator ActivateForTime(Object target)
    {
        //convert target (just a cast)
        GameObject tar = (GameObject)target;

        // Shown for 6 seconds and then hidden, even if something else turned it on in the
        // meantime.
        tar.SetActive(true);
        yield return new WaitForSeconds(6.0f);
        tar.SetActive(false);
    }
}
