/*
 * Answers Presage's no-ad callback by logging that no ad was served.
 */
using UnityEngine;

public class WHandlerImpl : WHandler
{
    public virtual void OnAdNotFound()
    {
        Debug.Log("Presage: no ad to serve");
    }
}
