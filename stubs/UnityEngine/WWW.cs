// Stand-in for UnityEngine's WWW: a real HTTP GET (or file:// read) in the background; the results wait for it.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	// error is null on success, else the failure or "<code> <reason>" for a non-2xx answer (whose body is still kept).
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		readonly Task task;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url)
		{
			this.url = url;
			task = Task.Run(() => Fetch(url));
		}

		public string url { get; private set; }

		async Task Fetch(string url)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					m_Bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					return;
				}
				using (HttpResponseMessage r = await client.GetAsync(url, cancel.Token))
				{
					m_Bytes = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode)
					{
						m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
		}

		// Blocks until the request ends, at most 10 s of real time.
		internal void WaitDone()
		{
			try
			{
				task.Wait(TimeSpan.FromSeconds(10));
			}
			catch (AggregateException)
			{
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }

		public string error
		{
			get
			{
				WaitDone();
				return isDone ? m_Error : "Request timed out";
			}
		}

		public byte[] bytes
		{
			get
			{
				WaitDone();
				return m_Bytes;
			}
		}

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		// A blank texture for the downloaded image (no decoding); null when the request failed.
		public Texture2D texture
		{
			get
			{
				return error == null ? new Texture2D(2, 2) { name = url } : null;
			}
		}

		public void Dispose()
		{
			cancel.Cancel();
		}
	}
}
