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
        // mDelta is reset when it fires, so reactivating starts a fresh count.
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
                mDelta = 0;
                if (OnTimeoutDel != null)
                {
                    OnTimeoutDel();
                }

                gameObject.SetActive(false);
            }
        }
    }
}
