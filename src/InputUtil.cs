/*
 * Static helpers that poll Unity touch input, mostly tracking one finger by fingerId across
 * frames. A caller gets the id from isSingleTouchDown when exactly one touch begins, then asks
 * about drag, stationary, up, position and delta with that id. If the finger is not among the
 * current touches, the phase checks return false, position falls back to Input.mousePosition and
 * delta to zero.
 */
using UnityEngine;

public class InputUtil
{
	/// <summary>
	/// Only the touch at index 0 is checked, so a second finger starting while another is down
	/// returns false.
	/// </summary>
	public static bool isTouchTown()
	{
		if (Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
		}

		return false;
	}

	public static bool isSingleTouchDown(out int fingerId)
	{
		// The id stays -1 unless exactly one touch is present and it just began; a multi-finger
		// start returns false.
		fingerId = -1;
		if (Input.touchCount == 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				fingerId = Input.GetTouch(0).fingerId;
				return true;
			}
		}

		return false;
	}

	public static bool isSingleTouchDrag(int fingerId)
	{
		// Returns as soon as the id is found, so the answer is true only for the Moved phase.
		for (int i = 0; i < Input.touchCount; ++i)
		{
			if (Input.GetTouch(i).fingerId == fingerId)
			{
				TouchPhase phase = Input.GetTouch(i).phase;
				if (phase == TouchPhase.Moved)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		return false;
	}

	public static bool isSingleTouchStationary(int fingerId)
	{
		for (int i = 0; i < Input.touchCount; ++i)
		{
			if (Input.GetTouch(i).fingerId == fingerId)
			{
				TouchPhase phase = Input.GetTouch(i).phase;
				if (phase == TouchPhase.Stationary)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		
		return false;
	}

	public static bool isSingleTouchUp(int fingerId)
	{
		for (int i = 0; i < Input.touchCount; ++i)
		{
			if (Input.GetTouch(i).fingerId == fingerId)
			{
				TouchPhase phase = Input.GetTouch(i).phase;
				// Canceled counts as released, so an interrupted touch ends a gesture the same way
				// as a lift.
				if (phase == TouchPhase.Canceled || phase == TouchPhase.Ended)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		
		return false;
	}

	public static Vector3 getSingleInputPosition(int fingerId)
	{
		for (int i = 0; i < Input.touchCount; ++i)
		{
			if (Input.GetTouch(i).fingerId == fingerId)
			{
				return Input.GetTouch(i).position;
			}
		}

		// Also reached with no touches at all, or with the id -1 from a failed isSingleTouchDown.
		return Input.mousePosition;
	}

    public static Vector3 getSingleInputDeltaP(int fingerId)
    {
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).fingerId == fingerId)
            {
                return Input.GetTouch(i).deltaPosition;
            }
        }

        return Vector3.zero;
    }

    /// <summary>
    /// True if any current touch hits something through UICamera.Raycast; the mouse is not checked.
    /// </summary>
    public static bool isTouchOnUI()
    {
        RaycastHit hit;
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (UICamera.Raycast(Input.GetTouch(i).position, out hit))
            {
                return true;
            }
        }
 

        return false;
    }

}
