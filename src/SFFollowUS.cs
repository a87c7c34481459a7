/*
 * Runs a tap-to-follow button for the platform stored in the SFLoginIOS singleton. On a
 * left-button press over the collider, Update plays the audio and shows a thanks tip. If ShareSDK
 * is not yet authorized, it starts authorization, and on success Follow calls a native routine for
 * that platform. If ShareSDK is already authorized, FollowAndroid asks ShareSDK to follow an
 * account.
 */
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using cn.sharesdk.unity3d;
 
public class SFFollowUS : SFTouchSystem
{
    /// <summary>
    /// These entry points are linked into the native binary, one per platform.
    /// </summary>
    [DllImport ("__Internal", EntryPoint = "__FollowUS") ]
    extern static private void __FollowUS();
    [DllImport ("__Internal", EntryPoint = "__FollowUSFB") ]
    extern static private void __FollowUSFB();
    
    // Update is called once per frame
    void Update ()
    {
        if (Input.GetMouseButtonDown(0) && OnTouch(collider2D,Input.mousePosition))
        {
			audio.Play();
            if(!ShareSDK.hasAuthorized(SFLoginIOS.GetSingleTone().m_PlatForm))
            {
                AuthResultEvent arEvent = new AuthResultEvent(AuthResultHandler);
                ShareSDK.authorize(SFLoginIOS.GetSingleTone().m_PlatForm, arEvent);
            }
            else
            {
                FollowAndroid();
            }
			
            // This runs right after the request starts, so the tip appears before any result
            // arrives.
            SFTipeManager.GetManager().GetThanksTip(transform.position);
        }
    }


    private void AuthResultHandler(ResponseState state, PlatformType type, Hashtable error)
    {
        if (state == ResponseState.ResponseStateSuccess)
        {
             Follow();
        }
    }

    private void Follow()
    {
        switch (SFLoginIOS.GetSingleTone().m_PlatForm)
        {
            case PlatformType.PlatformTypeSinaWeibo:
                __FollowUS();
                break;
            case PlatformType.PlatformTypeFacebook:
                __FollowUSFB();
                break;
            // Other platforms call nothing native, but the component is still destroyed.
            default:
                break;
        }
        // This removes only this script, so later taps do nothing, while the game object remains.
        Destroy(this);
    }
    
    #region 
    private void FollowAndroid()
    {
        FollowResultEvent arHandler = new FollowResultEvent(GetFollowFriendResultHandler);
        // Only Sina Weibo and Facebook get a follow request.
        if (SFLoginIOS.GetSingleTone().m_PlatForm == PlatformType.PlatformTypeSinaWeibo)
        {
            ShareSDK.followFriend(SFLoginIOS.GetSingleTone().m_PlatForm, "DemoStudioWeibo", arHandler);
        }
        else if (SFLoginIOS.GetSingleTone().m_PlatForm == PlatformType.PlatformTypeFacebook)
        {
            ShareSDK.followFriend(SFLoginIOS.GetSingleTone().m_PlatForm, "RunningBuddies", arHandler);
        }
    }
    void GetFollowFriendResultHandler(ResponseState state, PlatformType type, Hashtable user, Hashtable error)
    {
        if (state == ResponseState.ResponseStateSuccess)
        {
            SFTipeManager.GetManager().GetThanksTip(transform.position);
        }
    }
    #endregion
}
