using System.Collections;
using UnityEngine;
using cn.sharesdk.unity3d;

/// <summary>
/// Sign-in button of the Login scene. On a click it signs in through ShareSDK on m_PlatForm, puts
/// the account's id, name and friends into MyInfo (slot 0 the player, friends after), and lets
/// StartCo fetch the avatars; StartCo logs in to the game server once they have all arrived.
/// </summary>
public class SFLoginIOS : MonoBehaviour {

    public PlatformType m_PlatForm = PlatformType.PlatformTypeSinaWeibo;

    static SFLoginIOS m_Login;
    /// <summary>
    /// The platform last signed in with, for the holder that later scenes get.
    /// </summary>
    static PlatformType s_PlatForm = PlatformType.PlatformTypeSinaWeibo;
    bool isSigningIn;

    /// <summary>
    /// The button clicked last; once it is gone with its scene, a bare holder carrying the platform
    /// stands in, so the follow button knows where the player signed in.
    /// </summary>
    public static SFLoginIOS GetSingleTone()
    {
        if (!m_Login)
        {
            GameObject login = new GameObject("LoginIOS");
            login.AddComponent<SFLoginIOS>();
            m_Login = login.GetComponent<SFLoginIOS>();
            m_Login.m_PlatForm = s_PlatForm;
        }
        return m_Login;
    }

    void OnClick()
    {
        // Further clicks are ignored while a sign-in is under way.
        if (isSigningIn)
        {
            return;
        }
        isSigningIn = true;
        m_Login = this;
        s_PlatForm = m_PlatForm;
        SFTipeManager.GetManager().GetUserInfoTip(Vector3.zero);
        ShareSDK.authorize(m_PlatForm, new AuthResultEvent(AuthResultHandler));
    }

    void AuthResultHandler(ResponseState state, PlatformType type, Hashtable error)
    {
        if (state == ResponseState.ResponseStateSuccess)
        {
            ShareSDK.getUserInfo(type, new GetUserInfoResultEvent(GetUserInfoResultHandler));
        }
        else
        {
            // A cancelled or failed sign-in leaves the button live for another try.
            isSigningIn = false;
        }
    }

    /// <summary>
    /// The game server's login failed (SFNetBase shows the busy tip): the button is live for
    /// another try.
    /// </summary>
    public void LoginFailed()
    {
        isSigningIn = false;
    }

    void GetUserInfoResultHandler(ResponseState state, PlatformType type, Hashtable user, Hashtable error)
    {
        if (state != ResponseState.ResponseStateSuccess)
        {
            isSigningIn = false;
            return;
        }
        ArrayList friends = user["friends"] as ArrayList;
        int count = 1;
        if (friends != null)
        {
            count += friends.Count;
        }
        string[] names = new string[count];
        string[] ids = new string[count];
        string[] urls = new string[count];
        names[0] = Text(user["name"]);
        ids[0] = Text(user["id"]);
        urls[0] = Text(user["icon"]);
        for (int i = 1; i < count; i++)
        {
            Hashtable friend = friends[i - 1] as Hashtable;
            names[i] = Text(friend["name"]);
            ids[i] = Text(friend["id"]);
            urls[i] = Text(friend["icon"]);
        }
        MyInfo.MyId = ids[0];
        MyInfo.MyName = names[0];
        MyInfo.MyAvatarUrl = urls[0];
        MyInfo.SetFriendInfo(names, ids);
        // One empty slot a URL: StartCo fills them and logs in when none is left empty.
        MyInfo.SetMyAvatarArray(new Texture2D[count]);
        StartCo.Single().StartAvatarCo(urls);
    }

    string Text(object o)
    {
        if (o == null)
        {
            return string.Empty;
        }
        return o.ToString();
    }
}
