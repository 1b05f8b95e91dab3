/*
 * Moves an object back and forth between two points that lie amplitude away from its start, along
 * x or y, and can spin it about z. Awake fixes both end points and the first target from the
 * starting position, so later changes to amplitude or horizontal do nothing. Update waits out
 * startDelay, flips the target every smooth/2 seconds and eases toward it.
 */
using UnityEngine;

public class BoneWreck : MonoBehaviour
{
    public float amplitude = 1f;
    public float torque = 1f;
    public float smooth = 1f;
    public bool horizontal;

    /// <summary>
    /// This is half of smooth. With smooth = 1 the target flips about every 0.5 s, so cTime only
    /// reaches about 0.5 before the next flip.
    /// </summary>
    private float switchTime;
    public bool startDirectionMax;
    public float startDelay;

    Vector3 startPos;
    Vector3 minPos;
    Vector3 maxPos;

    public bool isPlatform;

    public GameObject PosObj;

    private Vector3 targetPos;
    private float switchTimer;
    private float currentLerpTime;

    void Awake()
    {
        startPos = transform.position;
        switchTime = smooth / 2;

        if (horizontal)
        {
            minPos = new Vector3(startPos.x - amplitude, startPos.y, startPos.z);
            maxPos = new Vector3(startPos.x + amplitude, startPos.y, startPos.z);
        }
        else
        {
            minPos = new Vector3(startPos.x, startPos.y - amplitude, startPos.z);
            maxPos = new Vector3(startPos.x, startPos.y + amplitude, startPos.z);
        }

        if (PosObj != null)
        {
            // The markers are spawned unparented, so they stay at the end points while this object
            // moves.
            Instantiate(PosObj, minPos, Quaternion.identity);
            Instantiate(PosObj, maxPos, Quaternion.identity);
        }

        if (startDirectionMax)
        {
            targetPos = maxPos;
        }
        else
        {
            targetPos = minPos;
        }

        switchTimer = switchTime;
    }

    void Update()
    {
        if (startDelay == 0)
        {
            if (switchTimer > 0)
            {
                switchTimer = switchTimer - Time.deltaTime;
            }
            else
            {
                switchTimer = switchTime;
                // Any target that is not exactly maxPos counts as minPos here.
                if (targetPos == maxPos)
                {
                    targetPos = minPos;
                }
                else
                {
                    targetPos = maxPos;
                }
                currentLerpTime = 0;

            }
        }

        if (startDelay == 0)
        {
            currentLerpTime += Time.deltaTime;
            if (currentLerpTime > smooth)
            {
                currentLerpTime = smooth;
            }

            float cTime = currentLerpTime / smooth;
            // Lerp starts from the current position, not a fixed start, so each frame covers a
            // growing share of the remaining gap. With smooth = 1, at 0.25 s it covers a quarter
            // of it.
            transform.position = Vector3.Lerp(transform.position, targetPos, cTime);
        }

        if (startDelay > 0)
        {
            startDelay -= Time.deltaTime;
        }
        else
        {
            // Clamping back to exactly zero is what lets the equality checks above start the
            // motion, one frame after the delay runs out.
            startDelay = 0;
        }

        if (torque != 0)
        {
            // The angle is applied per frame and is not scaled by Time.deltaTime.
            transform.Rotate(new Vector3(0, 0, torque));
        }
    }
}
