using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SocketTimeOutObj : MonoBehaviour
{
    int mTimeoutSec;

    float mDelta = 0;

    public CommonDelegate.VoidDelegate OnTimeoutDel;

    public int TimeoutSec
    {
        set { mTimeoutSec = value; }
        get { return mTimeoutSec; }
    }

    // Use this for initialization
    IEnumerator Start()
    {
        // Update can fire the timeout only once per activation, because it deactivates itself;
        // mDelta is never reset, so reactivating fires it again on the next frame.
        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            mDelta += Time.deltaTime;
            // TimeoutSec is compared with seconds from deltaTime.
            if (mDelta >= mTimeoutSec)
            {
                if (OnTimeoutDel != null)
                {
                    OnTimeoutDel();
                }

                gameObject.SetActive(false);
            }
        }
    }
}
