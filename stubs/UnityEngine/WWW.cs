// Stand-in for Unity's WWW: a file:// URL reads the file and an http:// URL gets it. The request is
// made at once and isDone turns true on the next frame, as a download ends after the frame that
// started it.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly int iFrameDone;

		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			bytes = new byte[0];
			iFrameDone = EngineHost.iFrame + 1;
			try
			{
				if (url.StartsWith("file://"))
				{
					bytes = File.ReadAllBytes(url.Substring("file://".Length));
				}
				else
				{
					using (HttpResponseMessage res = client.GetAsync(url).Result)
					{
						if (res.IsSuccessStatusCode)
						{
							bytes = res.Content.ReadAsByteArrayAsync().Result;
						}
						else
						{
							error = (int)res.StatusCode + " " + res.ReasonPhrase;
						}
					}
				}
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}

		public bool isDone
		{
			get { return EngineHost.iFrame >= iFrameDone; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}
	}
}
