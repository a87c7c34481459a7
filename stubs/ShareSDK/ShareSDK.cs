// Stand-in for the ShareSDK sign-in plug-in (cn.sharesdk.unity3d): authorize always succeeds (answering on the next
// frame, as the plug-in does) and the signed-in account (id, name, avatar URL, friends) is the one in
// ShareSDK/account.json next to the stubs assembly.
// Relative avatar paths in that file become file:// URLs to the pictures shipped beside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace cn.sharesdk.unity3d
{
	public enum ResponseState { ResponseStateBegin = 0, ResponseStateSuccess = 1, ResponseStateFail = 2, ResponseStateCancel = 3 }

	public enum PlatformType { PlatformTypeSinaWeibo = 1, PlatformTypeFacebook = 10 }

	public delegate void AuthResultEvent(ResponseState state, PlatformType type, Hashtable error);
	public delegate void FollowResultEvent(ResponseState state, PlatformType type, Hashtable user, Hashtable error);
	public delegate void GetUserInfoResultEvent(ResponseState state, PlatformType type, Hashtable user, Hashtable error);

	public class ShareFriend
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string AvatarUrl { get; set; }
	}

	public class ShareAccount
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string AvatarUrl { get; set; }
		public ShareFriend[] Friends { get; set; }
	}

	public static class ShareSDK
	{
		static readonly HashSet<PlatformType> authorized = new HashSet<PlatformType>();
		static ShareAccount account;

		// The device's account, the one authorize signs in (read once from account.json).
		public static ShareAccount Account
		{
			get { return account ?? (account = Load()); }
		}

		public static bool hasAuthorized(PlatformType type)
		{
			return authorized.Contains(type);
		}

		public static void authorize(PlatformType type, AuthResultEvent callback)
		{
			authorized.Add(type);
			if (callback != null) UnityEngine.Engine.NextFrame(() => callback(ResponseState.ResponseStateSuccess, type, null));
		}

		// Follows the `followed` account on the platform; needs a sign-in first. The user table is the followed account.
		public static void followFriend(PlatformType type, string followed, FollowResultEvent callback)
		{
			if (callback == null) return;
			if (!hasAuthorized(type)) callback(ResponseState.ResponseStateFail, type, null, NotAuthorized());
			else callback(ResponseState.ResponseStateSuccess, type, new Hashtable { { "id", followed }, { "name", followed } }, null);
		}

		// The signed-in user as a table: id, name, icon (avatar URL), friends (list of tables with the same keys).
		public static void getUserInfo(PlatformType type, GetUserInfoResultEvent callback)
		{
			if (callback == null) return;
			if (!hasAuthorized(type))
			{
				callback(ResponseState.ResponseStateFail, type, null, NotAuthorized());
				return;
			}
			ShareAccount a = Account;
			ArrayList friends = new ArrayList();
			foreach (ShareFriend f in a.Friends) friends.Add(new Hashtable { { "id", f.Id }, { "name", f.Name }, { "icon", f.AvatarUrl } });
			callback(ResponseState.ResponseStateSuccess, type, new Hashtable { { "id", a.Id }, { "name", a.Name }, { "icon", a.AvatarUrl }, { "friends", friends } }, null);
		}

		static Hashtable NotAuthorized()
		{
			return new Hashtable { { "error_code", 1 }, { "error_msg", "not authorized" } };
		}

		static ShareAccount Load()
		{
			string dir = Path.GetDirectoryName(typeof(ShareSDK).Assembly.Location);
			string path = Path.Combine(dir, "ShareSDK", "account.json");
			if (!File.Exists(path)) path = Path.Combine(AppContext.BaseDirectory, "ShareSDK", "account.json");
			ShareAccount a = JsonSerializer.Deserialize<ShareAccount>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
			string home = Path.GetDirectoryName(path);
			a.Friends = a.Friends ?? new ShareFriend[0];
			a.AvatarUrl = Url(home, a.AvatarUrl);
			foreach (ShareFriend f in a.Friends) f.AvatarUrl = Url(home, f.AvatarUrl);
			return a;
		}

		// A plain path (relative to account.json's folder) becomes a file:// URL; a URL stays as it is.
		static string Url(string home, string s)
		{
			if (string.IsNullOrEmpty(s) || s.Contains("://")) return s;
			return new Uri(Path.GetFullPath(Path.Combine(home, s))).AbsoluteUri;
		}
	}
}
