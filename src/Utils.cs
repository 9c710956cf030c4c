/*
 * Static helpers that map coordinates from an 800x480 reference layout onto the current screen,
 * rescale a transform's x scale and x position by the screen aspect ratio, read the Escape key and
 * report whether a network route exists. The layout helpers read Screen.width and Screen.height at
 * each call and keep no state, so their results follow resolution changes.
 */
using UnityEngine;

public class Utils
{
    public static float getX(float valX)
    {
        // The percentage round trip reduces to valX / 800 * Screen.width; for example, 400 on a
        // 1920-wide screen gives 50 percent, then 960.
        float percx = (valX / 800f) * 100f;

        return (percx / 100f) * Screen.width;
    }

    public static float getY(float valY)
    {
        // This is the same mapping against the 480-high reference: 240 on a 1080-high screen gives
        // 50 percent, then 540.
        float percy = (valY / 480f) * 100f;

        return (percy / 100f) * Screen.height;
    }

    public bool isBackKeyPressed()
    {
        // Returns true only on the frame Escape goes down, not while it is held.
        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX)
    {
        float percx = (valX / 800f) * 100f;

        return (percx / 100f) * Screen.width;
    }

    public static float percY(float valY)
    {
        // valY is a float, so these integer literals still give float division and the same result
        // as getY.
        float percy = (valY / 480) * 100f;
        return (percy / 100) * Screen.height;
    }

    public static Vector3 getVector3(Vector3 vect)
    {
        // Scales x by the current aspect over the 800:480 reference aspect: on 1920x1080, x = 1
        // becomes 1 * 480 / 800 * 1920 / 1080 ≈ 1.067, while y and z pass through.
        vect.x = (vect.x * 480f / 800f * Screen.width) / Screen.height;

        return vect;
    }

    public static void makeMultiresObject(Transform obj)
    {
        float valueX = obj.localScale.x;
        float valueY = obj.localScale.y;

        // At 1920x1080 an x scale of 1 becomes 640 / 960 * 1920 / 1080 ≈ 1.185.
        float scaleX = valueX * 640f / 960f * Screen.width / Screen.height;
        float scaleY = valueY * 960f / 640f * Screen.width / Screen.height;

        // Only the x scale is replaced; y and z keep their current values.
        obj.localScale = new Vector3(scaleX, obj.localScale.y, obj.localScale.z);

        float x = obj.localPosition.x;

        // The local x position gets the same aspect factor as the x scale.
        float changeX = (x * 640f / 960f * Screen.width / Screen.height);

        obj.localPosition = new Vector3(changeX, obj.localPosition.y, obj.localPosition.z);
    }

    public static float getMultiObjectX(Transform obj)
    {
        float valueX = obj.localScale.x;

        float scaleX = valueX * 640f / 960f * Screen.width / Screen.height;

        return (scaleX);
    }


    public static float getMultiObjectY(Transform obj)
    {
        float valueY = obj.localScale.y;

        // The inverse reference ratio is used here: at 1920x1080, a y scale of 1 becomes 1.5 *
        // 1920 / 1080 ≈ 2.667.
        float scaleY = valueY * 960f / 640f * Screen.width / Screen.height;

        return (scaleY);
    }


    public static float getMultiObjPosX(float x)
    {
        float changeX = (x * 640f / 960f * Screen.width / Screen.height);

        return (changeX);
    }

    public static bool isInternetConnected()
    {
        // Wi-Fi/LAN or carrier data count as connected and NotReachable gives false; this reports
        // a route only, not a working request.
        if ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) ||
            Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
