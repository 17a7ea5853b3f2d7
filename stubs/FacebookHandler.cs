// Stand-in for the Facebook sharing service: a share is a log line of what would be posted.
using UnityEngine;

public class FacebookHandler
{
    public static FacebookHandler Instance = new FacebookHandler();

    public void Share()
    {
        Debug.Log("Facebook share: " + AdsManager.Instance.shareMessage);
    }
}
